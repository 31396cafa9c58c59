/*
 * Models one method of a class-diagram class and converts it to and from a one-line prototype.
 * ToString builds the text from the visibility, modifier, static flag, return type, name and the
 * Parameters collection. FromString splits the text at '(', hands the head to ParseTypeOfMethod
 * and the tail to ParseParameters, and the latter builds ClassMethodParameter items. ToXml stores
 * the prototype, with full visibility names, as element text, and FromXml reads it back through
 * FromString.
 */
using System;
using System.Text;
using System.Xml;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
    public class ClassMethod : ItemBase
    {
        public const string STATIC_KEYWORD = "static";

        private string				   _ReturnType;
        private string				   _Name;
        private readonly ParameterCollection _Parameters;
        private bool				   _IsStatic;
        /// <summary>
        /// A new method starts out Public, with no modifier, and not static.
        /// </summary>
        private ClassMethodVisibilityEnum	_Visibility=ClassMethodVisibilityEnum.Public;
        private ClassMethodModifierEnum	_Modifier=ClassMethodModifierEnum.None;


        public bool IsStatic
        {
            get { return _IsStatic; }
            set { _IsStatic = value; }
        }

        public ClassMethodModifierEnum Modifier
        {
            get { return _Modifier; }
            set { _Modifier = value; }
        }
        
        public ClassMethodVisibilityEnum Visibility
        {
            get { return _Visibility; }
            set { _Visibility = value; }
        }

        public string ReturnType
        {
            get { return _ReturnType; }
            set { _ReturnType = value; IsDirty = true; }
        }

        public string Name
        {
            get { return _Name; }
            // Every space is removed, so "Do Work" is stored as "DoWork"; ReturnType is stored
            // exactly as given.
            set { _Name = value.Replace(" ",""); IsDirty = true; }
        }

        public ParameterCollection Parameters
        {
            get { return _Parameters; }
        }

        public ClassMethod(object parent) : base(parent)
        {
            // The collection gets this method as its parent. The field is readonly, so the same
            // collection lasts for the method's lifetime.
            _Parameters = new ParameterCollection(this);
        }

        #region Implementation

        /// <summary>
        /// The output reads visibility, modifier, static, return type, name and parameters, e.g.
        /// "+ virtual int Sum(int a,int b)".
        /// </summary>
        public string ToString(bool includeModifier, bool includeVisibility, bool useVisibilityKey)
        {
            StringBuilder str=new StringBuilder(100);

            if (includeVisibility)
            {
                // The key form writes one character from GetVisibilityKey; the other form writes
                // the enum name, such as "Public".
                if (useVisibilityKey)
                    str.Append(GetVisibilityKey(Visibility));
                else 
				    str.Append(Visibility);
				
                str.Append(' ');
            }
			
            if (includeModifier && Modifier != ClassMethodModifierEnum.None)
            {
                str.Append(Modifier);
                str.Append(' ');
            }
            if (includeModifier && IsStatic)
            {
                str.Append(STATIC_KEYWORD);
                str.Append(' ');
            }
			
			
            str.Append(ReturnType);
            str.Append(' ');
			
            str.Append(Name);
			
            str.Append('(');

            // Each parameter is followed by a comma and the last comma is cut off afterwards, so
            // two parameters give "(int a,int b)" and none give "()".
            bool hasParams=Parameters.Count>0;
            foreach(ClassMethodParameter param in Parameters)
            {
                str.Append(param.ToString());
                str.Append(',');
            }
            if (hasParams) str.Remove(str.Length-1,1);
            str.Append(')');

            return str.ToString();
        }
        
        public override string ToString()
        {
            return ToString(true,true,true);
        }
        /// <summary>
        /// ToXml passes false here, so the stored text holds enum names that ParseTypeOfMethod can
        /// match again; a key character such as '+' matches no visibility name.
        /// </summary>
        public string ToString(bool useVisibilityKey)
        {
            return ToString(true,true,useVisibilityKey);
        }

        /// <summary>
        /// Takes text such as "Public static int Sum(int a,int b)": the part before the first '('
        /// gives the name, type and flags, and the part after it gives the parameters. Fields the
        /// text does not mention keep their current values, and parsed parameters are added to the
        /// existing collection.
        /// </summary>
        public bool FromString(string prototype)
        {
            string[] splittedString=prototype.Split('(');
            if (splittedString.Length>1) //we have to parse parameters
            {
                string typeString=splittedString[0].TrimEnd('(');
                ParseTypeOfMethod(typeString);
				
                ParseParameters(splittedString[1]);
            }
            else if (splittedString.Length>0) //without parameters
            {
                string typeString=splittedString[0].TrimEnd('(');
                ParseTypeOfMethod(typeString);
            }
            else return false;

            return true;
        }

        private bool ParseParameters(string paramDescriptor)
        {
            // The closing ')' is trimmed and the rest is split at commas; blank pieces, such as
            // the one from "()", are skipped.
            paramDescriptor = paramDescriptor.TrimEnd(')');
            paramDescriptor = paramDescriptor.TrimStart('(');
            string[] parameters=paramDescriptor.Split(',');
            if (parameters.Length>0)
            {
                foreach(string param in parameters)
                {
                    if (param.Trim().Length==0)
                        continue;
                    // Each piece is parsed by ClassMethodParameter.FromString, so "out int b" sets
                    // the mode to Out; the item is made with a null parent rather than through
                    // Parameters.New.
                    ClassMethodParameter newParameter=new ClassMethodParameter(string.Empty,string.Empty,ParameterModeEnum.In,null);
                    newParameter.FromString(param);
                    Parameters.Add(newParameter);
                }
            }

            return true;
        }

        private bool ParseTypeOfMethod(string typeDescriptor)
        {
            //parse string removing spaces
            string[] sections=typeDescriptor.Split(' ');
            if (sections.Length>0)
            {
                // The last space-separated token is always taken as the name; the loop then sorts
                // every token.
                string name=sections[sections.Length-1];
                Name=name;
				
                foreach(string section in sections)
                {
                    // Matching is exact and case-sensitive, so "public" is not taken as a
                    // visibility. Any other token that differs from the name becomes ReturnType,
                    // and the last such token wins. For "Public static int Sum", Visibility
                    // becomes Public, IsStatic becomes true and ReturnType becomes "int".
                    if (section == STATIC_KEYWORD)
                        IsStatic = true;
                    else if (Enum.IsDefined(typeof(ClassMethodVisibilityEnum),section))
                    {
                        ClassMethodVisibilityEnum visibility=(ClassMethodVisibilityEnum)Enum.Parse(typeof(ClassMethodVisibilityEnum),section);
                        Visibility=visibility;
                    }
                    else if (Enum.IsDefined(typeof(ClassMethodModifierEnum),section))
                    {
                        ClassMethodModifierEnum modifier=(ClassMethodModifierEnum)Enum.Parse(typeof(ClassMethodModifierEnum),section);
                        Modifier=modifier;
                    }
                    else
                    {
                        if (name!=section)
                            ReturnType=section;
                    }
                }
				
                return true;
            }
            else return false;
        }

        public static char GetVisibilityKey(ClassMethodVisibilityEnum visibility)
        {
            // Internal and Protected share '#', and any unlisted value gives '-' like Private, so
            // a key cannot be mapped back to a single visibility.
            switch (visibility)
            {
                case ClassMethodVisibilityEnum.Internal :
                    return '#';
                case ClassMethodVisibilityEnum.Private :
                    return '-';
                case ClassMethodVisibilityEnum.Protected :
                    return '#';
                case ClassMethodVisibilityEnum.Public :
                    return '+';
                default:
                    return '-';
            }
        }

    


        #endregion Implementation

        /// <summary>
        /// Store in serialization format
        /// </summary>
        /// <param name="element">The root node where to appendchild data</param>
        /// <returns></returns>
        public override bool ToXml(XmlElement element)
        {
            element.InnerText=ToString(false);
            return true;
        }

        public override bool FromXml(XmlElement element)
        {
            FromString(element.InnerText);
            return true;
        }
    }
}
