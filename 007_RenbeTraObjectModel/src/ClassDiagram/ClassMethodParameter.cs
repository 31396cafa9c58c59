/*
 * One parameter of a class method, written and read as "type name" with an optional "out " or "ref
 * " prefix; ClassMethod builds and parses its parameter list from these strings.
 */
using System;
using System.Xml;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
    public class ClassMethodParameter : ItemBase
    {
        private string _Name;
        private ParameterModeEnum _Mode;
        private string _ReturnType;

        public string ReturnType
        {
            get { return _ReturnType; }
            set { _ReturnType = value; }
        }

        public string Name
        {
            get { return _Name; }
            // Spaces are stripped from the name.
            set { _Name = value.Replace(" ",""); }
        }
        
        public ParameterModeEnum Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }
        
        public ClassMethodParameter(string name,string returnType,ParameterModeEnum mode,object parent) : base(parent)
        {
            Name=name;
            ReturnType=returnType;
            Mode=mode;
        }
		
        public override string ToString()
        {
            // Any mode other than Out or Ref, In included, writes no prefix.
            if (_Mode==ParameterModeEnum.Out)
                return "out " + ReturnType + " " + _Name;
            else if (_Mode==ParameterModeEnum.Ref)
                return "ref " + ReturnType + " " + _Name;
            else 
                return ReturnType + " " + _Name;
        }
        
        public bool FromString(string descriptor)
        {
            // Two tokens set the type and the name and leave Mode unchanged. Three tokens read the
            // first as a mode name, case-insensitively, so "OUT int x" works, and Enum.Parse
            // throws for a word that is not a ParameterModeEnum member. Any other token count
            // returns false and changes nothing.
            string[] sections=descriptor.Split(' ');
            if (2==sections.Length)
            {
                ReturnType = sections[0];
                Name = sections[1];
            }
            else if (3==sections.Length)
            {
                string strMode=sections[0];
                ParameterModeEnum mode=(ParameterModeEnum)Enum.Parse(typeof(ParameterModeEnum),strMode,true);
                Mode=mode;

                ReturnType = sections[1];

                string name=sections[2];
                Name=name;
            }
            else return false;

            return true;
        }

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
