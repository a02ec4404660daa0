// A short host that does the application's part: it loads the plug-in's factories, picks one by
// its Name and calls what it creates on a document built from the arguments.
// Usage: ACTION FACTORY SETTINGS FIELD [Name=Value ...] [DocType/Name=Value ...]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DocumentReview.Interfaces;
using Skilja.Romeo.Validation.Interfaces;
using STG.RT.API.Document;

// Builds a document and a field list from the arguments, then creates an instance of each exported
// type in the sample plug-in assembly that implements either factory interface. It picks a factory
// by Name and either executes its shortcut action or drives a validator. It then prints each
// field's state and each child's index fields, so any changes the plug-in made are visible.
var (action, factoryName, settings, fieldName) = (args[0], args[1], args[2], args[3]);
var document = new STGDocument();
var fields = new List<IReviewable>();
foreach (var arg in args.Skip(4))
{
	// Only the first '=' splits, so "Note=a=b" gives the value "a=b"; an argument without '='
	// throws on pair[1].
	var pair = arg.Split('=', 2);
	var path = pair[0].Split('/');
	// A name without '/' becomes a field, while "Type/Name" becomes an index field of a child
	// document; segments after the second are ignored.
	if (path.Length == 1)
	{
		fields.Add(new Reviewable(pair[0], pair[1]));
		continue;
	}
	// Children are reused by type, so "Inv/A=1 Inv/B=2" gives one child holding two index fields.
	var child = document.ChildDocuments.FirstOrDefault(c => c.DocumentType == path[0]);
	if (child == null)
		document.ChildDocuments.Add(child = new STGDocument { DocumentType = path[0] });
	var indexField = new STGIndexField { FieldName = path[1] };
	indexField.FieldValue.SetText(pair[1]);
	child.IndexFields.Add(indexField);
}
// Throws unless exactly one field has the FIELD name.
var field = fields.Single(f => f.Name == fieldName);

var factories = Assembly.Load("DocumentReview.Plugins.Sample").GetExportedTypes()
	.Where(t => typeof(IDocumentValidatorFactory).IsAssignableFrom(t) || typeof(IShortcutActionFactory).IsAssignableFrom(t))
	.Select(Activator.CreateInstance)
	.ToList();

object result;
if (action == "shortcut")
{
	factories.OfType<IShortcutActionFactory>().Single(f => f.Name == factoryName)
		.CreateShortcutAction(document).Execute(field, fields);
	result = "executed";
}
else
{
	var validator = factories.OfType<IDocumentValidatorFactory>().Single(f => f.Name == factoryName)
		.CreateDocumentValidator(document, new DocumentValidationSetting { Settings = settings });
	validator.OnDocumentLoaded(fields);
	// An unknown action throws only here, after the validator has been created and has run
	// OnDocumentLoaded.
	result = action switch
	{
		"validate" => validator.Validate(field, fields, default),
		"forcevalid" => validator.ForceValid(field, fields),
		"validateall" => validator.ValidateAll(fields,
			fields.ToDictionary(f => (IValidatable)f, f => new List<string>()), true),
		_ => throw new ArgumentException(action),
	};
}

Console.WriteLine($"Result: {result}");
foreach (var f in fields)
	Console.WriteLine($"{f.Name}='{f.GetValue()}' IsValid={f.IsValid} IsModified={f.IsModified} " +
		$"IsConfirmed={f.IsConfirmed} IsForcedValid={f.IsForcedValid} FailedRuleID='{f.FailedRuleID}' " +
		$"ShortMessage='{f.ShortMessage}' LongMessage='{f.LongMessage}'");
foreach (var c in document.ChildDocuments)
{
	Console.WriteLine($"Child document {c.DocumentType}");
	foreach (var i in c.IndexFields)
		Console.WriteLine($"  {i.FieldName}='{i.FieldValue.Text}'");
}
