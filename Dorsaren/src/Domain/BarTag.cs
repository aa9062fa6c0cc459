/*
 * Serializable pairing of a tag with its position in a bar, filled by XML serialization through
 * the public properties; equality and text output both depend on the wrapped tag.
 */
using System;
using System.Xml.Serialization;

namespace Dorsaren.Domain
{
	[Serializable]
	public class BarTag : IEquatable<BarTag>, IFormattable
    {
		private int order;
        private Tag item;


		/// <summary>
		/// Position/order in bar
		/// </summary>
		[XmlElement]
		public int Order
		{
			get { return order; }
			set { order = value;}
		}

	
		/// <summary>
		/// Tag
		/// </summary>
		[XmlElement]
		public Tag Item
		{
			get { return item; }
			set{ item = value;}
		}
        
		
		/// <summary>
		/// constructor needed while serializing
		/// </summary>
		public BarTag() {}
    

        public BarTag(Tag tag, int order)
		{
            this.item = tag;
            this.order = order;
        }

        public BarTag(Tag tag)
		{
			this.item = tag;
		}

		/// <summary>
		/// Compares only Item, so two entries at different positions holding equal tags count as
		/// equal.
		/// </summary>
		public bool Equals (BarTag other)
		{
			return Item.Equals (other.Item);
		}

		public override string ToString ()
		{
			return ToString ("L", null);
		}

		/// <summary>
		/// Null or any format other than "L" falls through ToString() back into the "L" branch, so
		/// every call yields text such as "3. Foo".
		/// </summary>
		public string ToString (string format, IFormatProvider formatProvider)
		{
			if (format != null && format.ToUpper ().Equals ("L"))
				return string.Format ("{0}. {1}", Order, Item.Name);
			
			return ToString ();
		}
    }
}
