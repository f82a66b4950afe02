using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Resources;

namespace Telerik.Data.Expressions
{
	/// <summary>
	/// Represents an ExpressionItem used for example DateTimeEditor.
	/// </summary>
	[Serializable]
	public class ExpressionItem
	{
		private string name;
		private string value;
		private string description;
		private string syntax;
		private ExpressionItemType type;

		/// <summary>
		/// Gets or sets the expression name.
		/// </summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// Gets or sets the expression value.
		/// </summary>
		public string Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		/// <summary>
		/// Gets or sets the expression description.
		/// </summary>
		public string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		/// <summary>
		/// Gets or sets the expression syntax.
		/// </summary>
		public string Syntax
		{
			get { return this.syntax; }
			set { this.syntax = value; }
		}

		/// <summary>
		/// Gets or sets the expression type. 
		/// </summary>
		public ExpressionItemType Type
		{
			get { return this.type; }
			set { this.type = value; }
		}

		public override string ToString()
		{
			string result = string.Format("ExpressionItem: {0}", this.syntax);
			return result;
		}
	}

	/// <summary>
	/// Represents a list of ExpressionItems.
	/// </summary>
	public class ExpressionItemsList : List<ExpressionItem>
	{
		/// <summary>
		/// Loads items from the embedded xml resource describing them.
		/// </summary>
		public void LoadFromXML()
		{
			// This must match the embedded resource name exactly. Otherwise
			// GetManifestResourceStream returns null and the list is left as it was.
			string path = "Telerik.WinControls.Data.Expressions.DescribeItemsList.ExpressionItemsListData.xml";
			using (Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(path))
			{
				this.LoadFromXML(stream);
			}
		}


		/// <summary>
		/// Loads items from an xml file describing them.
		/// </summary>
		/// <param name="path">Path to file.</param>
		public void LoadFromXML(string path)
		{
			using (System.IO.FileStream fs = System.IO.File.OpenRead(path))
			{
				this.LoadFromXML(fs);
			}
		}

		/// <summary>
		/// Loads items from an xml file describing them.
		/// </summary>
		/// <param name="stream">Stream containing the desgiend xml.</param>
		public void LoadFromXML(Stream stream)
		{
			// A null stream leaves the existing items. Otherwise the list is cleared first, so
			// loading replaces rather than appends, and a malformed document leaves it empty.
			if (stream != null)
			{
				this.Clear();
				XmlDocument document = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the XML are not
				// fetched.
				document.XmlResolver = null;
				document.Load(stream);
				// Matches ExpressionItem elements at any depth in the document.
				XmlNodeList list = document.GetElementsByTagName("ExpressionItem");

				foreach (XmlNode node in list)
				{
					ExpressionItem item = new ExpressionItem();
					// Name, Syntax, Value and Type are required; a missing one throws
					// NullReferenceException, and items already added stay in the list.
					item.Name = node.Attributes["Name"].Value;
					item.Syntax = node.Attributes["Syntax"].Value;
					item.Value = node.Attributes["Value"].Value;
					// Type is matched to an ExpressionItemType name ignoring case; an unknown name
					// throws ArgumentException.
					item.Type = (ExpressionItemType)Enum.Parse(typeof(ExpressionItemType), node.Attributes["Type"].Value, true);
					// Only the first Description child is used; without one, Description stays
					// null.
					foreach (XmlNode childNode in node.ChildNodes)
					{
						if (childNode.Name == "Description")
						{
							item.Description = childNode.InnerText;
							break;
						}
					}
					this.Add(item);
				}
			}
		}
	}

}
