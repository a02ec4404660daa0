/*
 * Runs the sample plug-in's factories through the interfaces against an empty stub document and
 * fields built from "Name=Value" text. The tests cover three things: how the factory chooses a
 * validator from the settings text, how the control field Steuerfeld marks one group of fields and
 * resets the other, and how the navigation sample rejects malformed settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentReview.Interfaces;
using DocumentReview.Plugins.Sample;
using Skilja.Romeo.Validation.Interfaces;
using STG.RT.API.Document;
using Xunit;

public class PluginTests
{
	private static IDocumentValidator Create(IDocumentValidatorFactory factory, string settings) =>
		factory.CreateDocumentValidator(new STGDocument(), new DocumentValidationSetting { Settings = settings });

	/// <summary>
	/// Splits at every '=' and keeps only the first two parts; "Name=" gives an empty value, and
	/// text without '=' throws.
	/// </summary>
	private static List<IReviewable> Fields(params string[] nameValues) => nameValues
		.Select(p => p.Split('='))
		.Select(p => (IReviewable)new Reviewable(p[0], p[1]))
		.ToList();

	private static IReviewable Field(List<IReviewable> fields, string name) => fields.Single(f => f.Name == name);

	[Fact]
	public void DocValidatorFactoryPicksByTheSettings()
	{
		// The settings only need to contain "steuerfeldsample"; any other text, including null,
		// gives DocValidator.
		Assert.IsType<ControlFieldValidator>(Create(new DocValidatorFactory(), "x steuerfeldsample y"));
		Assert.IsType<DocValidator>(Create(new DocValidatorFactory(), "other"));
		Assert.IsType<DocValidator>(Create(new DocValidatorFactory(), null));
	}

	/// <summary>
	/// Value A marks Feld_a1 to Feld_a3 and resets Feld_b1 to Feld_b3; value B does the reverse.
	/// </summary>
	[Theory]
	[InlineData("A", "Feld_a", "Feld_b")]
	[InlineData("B", "Feld_b", "Feld_a")]
	public void ControlFieldMarksOneGroupAndClearsTheOther(string value, string marked, string cleared)
	{
		var validator = Create(new DocValidatorFactory(), "steuerfeldsample");
		var fields = Fields("Steuerfeld=x", "Feld_a1=1", "Feld_a2=2", "Feld_a3=3", "Feld_a4=4",
			"Feld_b1=1", "Feld_b2=2", "Feld_b3=3");
		var control = fields[0];
		// This first call uses the value "x" and its result is not checked; the assertions concern
		// only the second call.
		validator.Validate(control, fields, default);
		// Gives the group that should be reset stale errors, so the assertions can show that the
		// second call clears them.
		foreach (var f in new[] { 1, 2, 3 }.Select(i => Field(fields, cleared + i)))
		{
			f.IsValid = false;
			f.FailedRuleID = f.ShortMessage = f.LongMessage = "old";
		}
		control.SetValue(value);
		// The flag is set so the test can check that handling the control resets it.
		control.IsModified = true;

		Assert.Equal(ValidateResult.Handled, validator.Validate(control, fields, default));

		Assert.True(control.IsValid);
		Assert.Null(control.ShortMessage);
		Assert.False(control.IsModified);
		// Only suffixes 1 to 3 belong to a group; Feld_a4 stays valid with no message.
		foreach (var i in new[] { 1, 2, 3 })
		{
			var m = Field(fields, marked + i);
			Assert.False(m.IsValid);
			Assert.Equal($"Kontrollfeld wurde auf {value} gesetzt", m.ShortMessage);
			Assert.Equal($"Kontrollfeld wurde auf {value} gesetzt", m.LongMessage);
			var c = Field(fields, cleared + i);
			Assert.True(c.IsValid);
			Assert.Null(c.FailedRuleID);
			Assert.Null(c.ShortMessage);
		}
		var untouched = Field(fields, "Feld_a4");
		Assert.True(untouched.IsValid);
		Assert.Null(untouched.ShortMessage);
	}

	[Fact]
	public void ControlFieldRejectsOtherValuesAndLeavesOtherFields()
	{
		var validator = Create(new DocValidatorFactory(), "steuerfeldsample");
		foreach (var value in new[] { "a", "" })
		{
			// The mixed-case name shows that the control field is matched without regard to case;
			// lowercase "a" and the empty value are both rejected.
			var fields = Fields("steuerFELD=" + value, "Feld_a1=1", "Feld_b1=2");
			Assert.Equal(ValidateResult.Handled, validator.Validate(fields[0], fields, default));
			Assert.False(fields[0].IsValid);
			Assert.Equal("Nur A oder B als Wert erlaubt", fields[0].ShortMessage);
			Assert.Equal("Nur A oder B als Wert erlaubt", fields[0].LongMessage);
			Assert.All(fields.Skip(1), f => Assert.True(f.IsValid));
			Assert.All(fields.Skip(1), f => Assert.Null(f.ShortMessage));
		}

		// A field other than the control, even one holding "A", gives Continue and leaves its own
		// value and every field's state unchanged.
		var others = Fields("Feld_a1=A", "Feld_b1=2");
		others[1].IsValid = false;
		Assert.Equal(ValidateResult.Continue, validator.Validate(others[0], others, default));
		Assert.True(others[0].IsValid);
		Assert.False(others[1].IsValid);
		Assert.Equal("A", others[0].GetValue());
	}

	[Fact]
	public void NavigationSampleParsesItsSettings()
	{
		var factory = new StgDocumentNavigationSampleFactory();
		// Settings are '|'-separated Key='Value' pairs. A pair without a value, the list that
		// repeats TgtField and lacks TriggerField, and null each throw a different exception.
		Assert.IsType<StgDocumentNavigationSample>(Create(factory, "TriggerField='F'|TgtDocumentType='T'|TgtField='G'"));
		Assert.Throws<IndexOutOfRangeException>(() => Create(factory, "TriggerField='F'|TgtField"));
		Assert.Throws<ArgumentException>(() => Create(factory, "TgtField='F'|TgtField='G'"));
		Assert.Throws<NullReferenceException>(() => Create(factory, null));
	}
}
