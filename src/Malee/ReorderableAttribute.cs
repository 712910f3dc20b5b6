using UnityEngine;

namespace Malee
{
	/// <summary>
	/// Marks a variable in a MonoBehaviour to display
	/// as a reorderable array within the Inspector.
	/// <para>
	/// *Reorderable Arrays must be of type <code>Malee.ReorderableArray</code>.</para>
	/// <example>
	/// Examples:
	/// <code language="cs"><![CDATA[
	/// public ReorderableArray<string> strings = new ReorderableArray<string>();
	/// ]]></code>
	/// </example>
	/// </summary>
	public class ReorderableAttribute : PropertyAttribute {

		/// <summary>
		/// The parameterless and header-only constructors turn on add, remove and dragging; the
		/// three-flag constructor sets each one explicitly.
		/// </summary>
		public bool add, remove, draggable;
		/// <summary>
		/// headerNameProperty defaults to null.
		/// </summary>
		public string headerNameProperty;

		public ReorderableAttribute() : this(null) { }

		public ReorderableAttribute(string headerNameProperty) : this(true, true, true, headerNameProperty) { }

		public ReorderableAttribute(bool add, bool remove, bool draggable, string headerNameProperty=null)
		{
			this.add = add;
			this.remove = remove;
			this.draggable = draggable;
			this.headerNameProperty = headerNameProperty;
		}
	}
}
