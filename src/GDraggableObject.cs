/*
 * Describes a page element to be made draggable on the map. It renders as one JavaScript statement
 * that builds a GDraggableObject from the element with the given id plus its options.
 */
#region Using directives

using System;
using Subgurim.Helpers;

#endregion

namespace Subgurim.Controles
{
	#region GDraggableObject
	[Serializable]
	public class GDraggableObject
	{
		private string _source;
		private GDraggableObjectOptions _options=new GDraggableObjectOptions();
		
		public string source {
			get {return _source;}
			set {_source=value;}
		}
		
		public GDraggableObjectOptions options {
			get {return _options;}
			set {_options=value;}
		}

		#region create
		public GDraggableObject()
		{
		}
		public GDraggableObject(string source)
			:this()
		{
			this.source=source;
		}
		public GDraggableObject(string source, GDraggableObjectOptions options)
			:this(source)
		{
			this.options=options;
		}
		#endregion
		
		/// <summary>
		/// The options text is joined straight after the closing parenthesis with no comma added
		/// here, and a null options value adds nothing. The variable name objectToDrag is fixed for
		/// every instance.
		/// </summary>
		public override string ToString() {
			/*
			 * <script>
			 * var objectToDrag = new GDraggableObject(document.getElementById('objectToMove'), {container: map.getContainer()});
			 * </script>				
			 */
            return "var objectToDrag = new GDraggableObject(document.getElementById('" + source +"')" + options + "); ";		
		}
	}
	#endregion


}
