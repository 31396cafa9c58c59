using System;
using System.Collections;

namespace RenbeTra.ObjectModel.Configuration
{
    public class DesignerConfig
    {
        /// <summary>
        /// One static map for the whole process, from shape type to designer type, and a later
        /// mapping for a type replaces the earlier one.
        /// </summary>
        private static Hashtable _Maps=new Hashtable(20);

        /// <summary>
        /// Get matching designer type for the specified shapetype
        /// </summary>
        /// <param name="shapeType"></param>
        /// <returns>Designer type or null if none configured</returns>
        public static Type GetDesignerType(Type shapeType)
        {
            // The Hashtable indexer returns null for a type that has no mapping.
            return (Type)_Maps[shapeType];
        }
        
        public static void SetDesignerType(Type shapeType,Type designerType)
        {
            _Maps[shapeType]=designerType;
        }
    }
}
