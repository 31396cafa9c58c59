/*
 * Models one property of a class-diagram class and converts it to and from a one-line declaration
 * such as "Public int Count{ get; set; }". ToString writes the modifier, static flag, visibility,
 * type and name, then an accessor block when either accessor flag is set. FromString splits the
 * text at '{', passes the head to ParseProperty and the rest to ParseGetSet. ToXml and FromXml
 * store that same text as element content.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;

using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
    public class ClassProperty : ItemBase
    {
        public const string STATIC_KEYWORD = "static";
        
        private readonly ArrayList _Parameters=new ArrayList();
        private string            _ReturnType;
        private string            _Name;
        private bool              _IsGet;
        private bool              _IsSet;
        /// <summary>
        /// A new property is Public, with no modifier, not static, and with neither accessor.
        /// </summary>
        private ClassPropertyVisibilityEnum _Visibility=ClassPropertyVisibilityEnum.Public;
        private ClassPropertyModifierEnum   _Modifier=ClassPropertyModifierEnum.None;
        private bool              _IsStatic;

        public bool IsStatic
        {
            get { return _IsStatic; }
            set { _IsStatic = value; }
        }
        
        public bool IsGet
        {
            get { return _IsGet; }
            set { _IsGet = value; }
        }
        
        public bool IsSet
        {
            get { return _IsSet; }
            set { _IsSet = value; }
        }
        
        public ClassPropertyModifierEnum Modifier
        {
            get { return _Modifier; }
            set { _Modifier = value; }
        }
        
        public ClassPropertyVisibilityEnum Visibility
        {
            get { return _Visibility; }
            set { _Visibility = value; }
        }

        public string ReturnType
        {
            get { return _ReturnType; }
            set { _ReturnType = value; IsDirty=true; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value.Replace(" ",""); IsDirty=true; }
        }

        
        public ClassProperty(object parent) : base(parent)
        {
        }

        #region Implementation

        /// <summary>
        /// Visibility is always written as its enum name and comes after the modifier and static,
        /// an order that differs from ClassMethod's prototype. No space precedes '{' and each
        /// accessor is followed by "; ", so IsGet alone gives "Name{ get; }".
        /// </summary>
        public override string ToString()
        {
            StringBuilder str=new StringBuilder(100);

            if (Modifier!=ClassPropertyModifierEnum.None)
            {
                str.Append(Modifier);
                str.Append(' ');
            }
            if (IsStatic)
            {
                str.Append(STATIC_KEYWORD);
                str.Append(' ');
            }
            str.Append(Visibility);
            str.Append(' ');
            str.Append(ReturnType);
            str.Append(' ');
			
            str.Append(Name);
            if (IsGet || IsSet)
            {
                str.Append('{');
                str.Append(' ');
					
                if (IsGet)
                    str.Append("get; ");
                if (IsSet)
                    str.Append("set; ");
					
                str.Append('}');
            }
            return str.ToString();
        }

        public bool FromString(string descriptor)
        {
            // Only the first two pieces of the split are used; text without '{' sets no accessor
            // flags.
            string[] splittedString=descriptor.Split('{');
            if (splittedString.Length>1) //we have to parse parameters
            {
                ParseProperty(splittedString[0]);
                ParseGetSet(splittedString[1]);
            }
            else if (splittedString.Length>0) //without parameters
                ParseProperty(splittedString[0]);
            else return false;

            return true;
        }

        private bool ParseProperty(string prototype)
        {
            string[] sections=prototype.Split(' ');
            
            // The last two space-separated tokens are taken as the name and the type, so the head
            // needs at least two tokens; with only one, the index sections.Length-2 is negative
            // and throws.
            Name=sections[sections.Length-1];
            ReturnType=sections[sections.Length-2];

            // Only the tokens before those two are checked, case-sensitively, against "static" and
            // the enum names; tokens that match nothing are ignored.
            for (int i=0;i<sections.Length-2;i++)
            {
                string section=sections[i];
                if(section == STATIC_KEYWORD)
                    IsStatic = true;
                else if (Enum.IsDefined(typeof(ClassPropertyVisibilityEnum),section))
                {
                    ClassPropertyVisibilityEnum visibility=(ClassPropertyVisibilityEnum)Enum.Parse(typeof(ClassPropertyVisibilityEnum),section);
                    Visibility=visibility;
                }
                else if (Enum.IsDefined(typeof(ClassPropertyModifierEnum),section))
                {
                    ClassPropertyModifierEnum modifier=(ClassPropertyModifierEnum)Enum.Parse(typeof(ClassPropertyModifierEnum),section);
                    Modifier=modifier;
                }
            }
			
            return true;
        }

        private bool ParseGetSet(string getsetText)
        {
            // Flags are only switched on here and never cleared, so parsing into an existing
            // property keeps any accessors it already had.
            if (getsetText.IndexOf("get;") >= 0)
                IsGet=true;
            if (getsetText.IndexOf("set;") >= 0)
                IsSet=true;

            return true;
        }


        #endregion Implementation

        public override bool ToXml(XmlElement element)
        {
            element.InnerText=ToString();
            return true;
        }

        public override bool FromXml(XmlElement element)
        {
            FromString(element.InnerText);
            return true;
        }
    }
}
