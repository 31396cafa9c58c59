using System;
using System.Xml;
using System.Collections;
using System.Diagnostics;

using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Configuration;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.Helper;
using XMLPersistanceModel;

namespace RenbeTra.XMLPersistanceModel
{
	/*
	 * These classes are responsible for creating the xml persistence document from a project and
	 * building the project from an xml document.
	 * 
	 * A project and all of its diagrams are stored below a single root node named 'xuml'.
	 * 
	 * These classes use ObjectXmlMap for converting Model objects to xml nodes and back.
	 * Each project, diagram and shape writes and reads its own data through ToXml() and FromXml().
	 * 
	 * Only symbol and connector shapes are saved.  When loading, elements that are not found
	 * in the object map are skipped.
	 * 
	 */
	public class XmlPersist
	{
		public XmlPersist()
		{
		}



		/// <summary>
		/// Writes the document built by Save(project); an existing file is overwritten.
		/// </summary>
		public void Save( Project project, string fileName ) 
		{
			XmlDocument doc = this.Save( project );
			doc.Save( fileName );

		}

		public XmlDocument Save( Project project ) 
		{
			XmlDocument doc = new XmlDocument();
			// Every saved project hangs below a single 'xuml' root, which Load relies on when it
			// looks for the project node.
			doc.LoadXml( "<xuml/>" );

			XmlElement root = doc.DocumentElement;

			XmlElement projectNode = XmlUtil.CreateXmlElement( doc, project.GetType() );
			root.AppendChild( projectNode );

			bool saved = project.ToXml( projectNode );

			// When the project reports that ToXml failed, the document still holds the project
			// node but no diagrams.
			if( saved )
			{
				foreach( Diagram diagram in project.Diagrams )
					this.ConvertDiagramToXml( doc, diagram, projectNode, false );
			}
			
			return doc;
		
		}

		/// <summary>
		/// Given a diagram, creates xml for every shape contained in that diagram.
		/// </summary>
		/// <param name="doc">The xml document.</param>
		/// <param name="diagram">The diagram to convert to xml.</param>
		/// <param name="parentNode">The parent node to append this diagram node to.</param>
		/// <param name="selectedOnly">If true, then only convert shapes that are currently selected.</param>
		public void ConvertDiagramToXml( XmlDocument doc, Diagram diagram, XmlElement parentNode, bool selectedOnly )
		{		

			DateTime start = DateTime.Now;


			//create the diagram node
			System.Xml.XmlElement diagramNode = XmlUtil.CreateXmlElement( parentNode.OwnerDocument, diagram.Model.GetType() );
			parentNode.AppendChild( diagramNode );

			//create xml for the diagram node
			diagram.ToXml( diagramNode );

			
		
			//for each object in the shape list, if selectedOnly is checked, only Save selected objects, otherwise Save everything
			foreach(  Shape shape in diagram.Model.ShapeList )
			{		
				// With selectedOnly false every shape passes; with true only shapes whose Selected
				// flag is set are written.
				if ( !selectedOnly || (selectedOnly && shape.Selected ) )
				{

					// Other shape kinds are skipped, so they are never written and never restored
					// on load.
					if( shape is SymbolShape 
						|| shape is ConnectorShape )
					{
						//create the node here so shape.ToXml() can fill it
						System.Xml.XmlElement shapeNode = XmlUtil.CreateXmlElement( doc, shape.GetType() );
						diagramNode.AppendChild( shapeNode );

						shape.ToXml( shapeNode );

					}


				}
			
			} //next

			Debug.WriteLine( "ConvertDiagramToXml: " + (DateTime.Now - start ).TotalMilliseconds.ToString() );

		}

		public void Load( Project project, string fileName )
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, external entities and DTDs named in the file are not fetched while
			// loading.
			doc.XmlResolver = null;
			doc.Load( fileName );

			// Looks for the project node directly below the root; a file without one is refused.
			XmlElement projectElement = (XmlElement)doc.DocumentElement.SelectSingleNode( ObjectXmlMap.GetNodeName( project.GetType() ) );
			if ( projectElement == null )
				throw new XmlException( fileName + " holds no RenbeTra project." );
			project.FromXml( projectElement );

			foreach ( XmlNode node in projectElement.ChildNodes )
			{
				if ( XmlNodeType.Element == node.NodeType )
				{

					XmlElement element = (XmlElement)node;
				
					// Every child element becomes a diagram, even one whose name maps to no
					// diagram type, which then yields None.
					DiagramTypeEnum diagramType = DiagramNodeFactory.GetDiagramType( element.Name );

					Diagram diagram = project.Diagrams.New( diagramType, "" );

					ConvertXmlToDiagram( diagram, element );

					// The diagram is added only after its shapes are loaded, so it joins the
					// project already filled.
					project.Diagrams.Add( diagram );
				}

			}

		}

		/// <summary>
		/// Converts a diagram in xml format into objects and adds those objects to the diagram's model.
		/// </summary>
		/// <param name="diagram">The diagram which will contain the recreated objects.</param>
		/// <param name="diagramNode">The root xml node that represents the diagram.</param>
		public void ConvertXmlToDiagram( Diagram diagram, XmlElement diagramNode )
		{
			DateTime start = DateTime.Now;
			diagram.FromXml( diagramNode );

			this.CreateShapesFromXml( diagram.Model, diagramNode.ChildNodes, false );

			Debug.WriteLine( "ConvertXmlToDiagram: " + ( DateTime.Now - start ).TotalMilliseconds.ToString() );
		}

		/// <summary>
		/// Creates shapes from a list of xml nodes and adds them to the model.
		/// </summary>
		/// <param name="model">The model which will contain the created shapes.</param>
		/// <param name="shapeNodes">A collection of xml nodes.</param>
		/// <param name="skipConnectors">If true, connector shapes are not added.</param>
		/// <returns>Returns a collection of newly created shapes.</returns>
		public ArrayList CreateShapesFromXml( Model model, XmlNodeList shapeNodes, bool skipConnectors )
		{
			

			ArrayList shapes = new ArrayList();
			//create a shape for every mapped element
			foreach( XmlNode node in shapeNodes )
			{
				if( node.NodeType == XmlNodeType.Element )
				{
					XmlElement element = (XmlElement)node;

					//get the mapped object to create from model
					Type objectType = ObjectXmlMap.GetObjectType( element.Name );
					// Element names missing from the object map are skipped rather than raising an
					// error.
					if( objectType != null )
					{
						
						Shape shape = model.ShapeList.New( objectType );
						// A shape whose FromXml returns false is created but never added to the
						// model or the result.
						if( shape.FromXml( element ) )
						{							
							if( shape is ConnectorShape )
							{
								// With skipConnectors true, connectors are dropped along with
								// their anchors, so only symbols come back.
								if( !skipConnectors )
								{
									
									model.ShapeList.Add( shape );
									shapes.Add( shape );

									ConnectorShape connector = (ConnectorShape)shape;

									// The anchors go into the shape list along with the connector,
									// but only the connector is returned to the caller.
									model.ShapeList.Add( connector.StartAnchor );
									model.ShapeList.Add( connector.EndAnchor );
							
								}
							}
							else
							{
								model.ShapeList.Add( shape );
								shapes.Add( shape );

							}
						
						}

					} //end if are we a valid object?

				} //end if we're an element record

			} //next

			return shapes;
		}



	}
}
