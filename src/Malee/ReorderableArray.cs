using System;
using UnityEngine;

namespace Malee
{
	/// <summary>
	/// Serializable abstraction of a built-in .NET array.
	/// Used instead of a regular array to enable reordering within the
	/// Unity Editor and enhanced Undo/Collection Resize support.
	/// 
	/// <example>
	/// The class must be subclassed to be serialized by Unity.
	/// Examples:
	/// <code language="cs"><![CDATA[
	/// [Serializable]
	/// public class IntArray : ReorderableArray<int> { }
	/// ]]></code>
	/// <code language="cs"><![CDATA[
	/// [Serializable]
	/// public class ComponentArray : ReorderableArray<Component> { }
	/// ]]></code>
	/// </example>
	/// </summary>
	[Serializable]
	public abstract class ReorderableArray<T>
	{
		[SerializeField] private int id;
		/// <summary>
		/// Starts empty, so Length is 0 and never null after construction.
		/// </summary>
		[SerializeField] private T[] array = new T[0];
		
		public ReorderableArray() : this(0) { }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ReorderableArray{T}" /> class.
		/// </summary>
		public ReorderableArray(int length)
		{
			// A negative length throws.
			array = new T[length];
		}


		/// <summary>
		/// Gets or sets the element at the specified index.
		/// </summary>
		/// <value>
		/// The element at the specified index.
		/// </value>
		/// <param name="index">The zero-based index of the element to get or set.</param>
		public T this[int index]
		{
			get { return array[index]; }
			set { array[index] = value; }
		}


		/// <summary>
		/// Number of elements.
		/// </summary>
		public int Length
		{
			get { return array.Length; }
		}
		
		/// <summary>
		/// Array reference.
		/// </summary>
		public T[] Array
		{
			get { return array; }
		}


		/// <summary>
		/// Adds an object to the end of the array.
		/// </summary>
		public void Add(T value)
		{
			// Each Add reallocates the array, so a reference taken from Array earlier no longer
			// sees new items.
			System.Array.Resize(ref array, array.Length + 1);
			array[array.Length - 1] = value;
		}


		/// <summary>
		/// Removes an object from the array.
		/// </summary>
		public void Remove(T value)
		{
			// Only the first match is removed; a value not found leaves the array unchanged.
			int index = System.Array.IndexOf(array, value);

			if (index >= 0)
			{
				int length = array.Length;
				T[] array2 = new T[length - 1];

				// Copies the items before index, then the items after it shifted down one; e.g.
				// removing index 1 of 4 copies 1 item, then 2.
				System.Array.Copy(array, array2, index);
				System.Array.Copy(array, index + 1, array2, index, length - (index + 1));

				array = array2;
			}
		}
	}
}
