/*
 * Defines an exception that carries a DetectionExceptionEnum code, set in the constructor and read
 * back through the Exception property.
 */
using System;

namespace RenbeTra.Designer.UMLSymbolDetection {
    public class DetectionException : Exception {
        private DetectionExceptionEnum _Exception;
        public DetectionExceptionEnum Exception {
            get { return _Exception; }
        }

        public DetectionException(
            DetectionExceptionEnum exception) {
            _Exception = exception;
        }
    }
}
