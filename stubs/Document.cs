// A stand-in for the document review application's API, written from the plug-in's calls.
using System.Collections.Generic;

namespace STG.RT.API.Document
{
	public class STGDocument
	{
		public string DocumentType { get; set; }
		public List<STGDocument> ChildDocuments { get; } = new List<STGDocument>();
		public List<STGIndexField> IndexFields { get; } = new List<STGIndexField>();
	}

	public class STGIndexField
	{
		public string FieldName { get; set; }
		public STGFieldValue FieldValue { get; } = new STGFieldValue();
	}

	public class STGFieldValue
	{
		public string Text { get; private set; }
		public void SetText(string text) => Text = text;
	}
}
