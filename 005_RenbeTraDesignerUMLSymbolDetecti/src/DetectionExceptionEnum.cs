/*
 * Lists the detection error codes; InvalidShapeInContext, value 1, is the only member.
 */
namespace RenbeTra.Designer.UMLSymbolDetection {
    public enum DetectionExceptionEnum {
        InvalidShapeInContext = 1,
    }
}
