// A stand-in for the document review application's API, written from the plug-in's calls.
namespace Skilja.Romeo.Validation.Interfaces
{
	public enum ValidationAction { }

	public interface IValidatable
	{
		string Name { get; }
		string GetValue();
		void SetValue(string value);
		void ClearErrors();
		bool IsValid { get; set; }
		bool IsForcedValid { get; set; }
		string FailedRuleID { get; set; }
		string ShortMessage { get; set; }
		string LongMessage { get; set; }
	}

	public interface IReviewable : IValidatable
	{
		bool IsModified { get; set; }
		bool IsConfirmed { get; set; }
	}

	/// <summary>
	/// The application's plain field, handed to the plug-in as IReviewable.
	/// </summary>
	public class Reviewable : IReviewable
	{
		private string _value;

		public Reviewable(string name, string value)
		{
			Name = name;
			_value = value;
		}

		public string Name { get; }
		public string GetValue() => _value;
		public void SetValue(string value) => _value = value;

		public void ClearErrors()
		{
			FailedRuleID = ShortMessage = LongMessage = null;
			IsValid = true;
		}

		public bool IsValid { get; set; } = true;
		public bool IsForcedValid { get; set; }
		public string FailedRuleID { get; set; }
		public string ShortMessage { get; set; }
		public string LongMessage { get; set; }
		public bool IsModified { get; set; }
		public bool IsConfirmed { get; set; }
	}
}
