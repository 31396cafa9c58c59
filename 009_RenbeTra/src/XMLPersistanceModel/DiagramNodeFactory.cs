using System;

using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.UseCaseDiagram;
using RenbeTra.ObjectModel.ClassDiagram;
using RenbeTra.ObjectModel.ActivityDiagram;
using RenbeTra.ObjectModel.Configuration;

namespace XMLPersistanceModel
{
	/// <summary>
	/// DiagramNodeFactory determines the diagram type that belongs to a given xml node name.
	/// </summary>
	public class DiagramNodeFactory
	{
		/// <summary>
		/// Returns None for any node name whose mapped type is not one of the four diagram
		/// models, including names the map does not know.
		/// </summary>
		public static DiagramTypeEnum GetDiagramType(string nodeName)
		{


			System.Type objectType = ObjectXmlMap.GetObjectType( nodeName );

			
			if( objectType == typeof( UseCaseModel ) )
				return DiagramTypeEnum.UseCase;
			else if( objectType == typeof( ClassDiagramModel ) )
				return DiagramTypeEnum.Class;
			else if( objectType == typeof( ActivityModel ) )
				return DiagramTypeEnum.Activity;
			else if( objectType == typeof( CollaborationModel ) )
				return DiagramTypeEnum.Collaboration; 
			else
				return DiagramTypeEnum.None;
		}
	}
}
