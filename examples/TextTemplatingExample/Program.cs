using System;
using System.CodeDom.Compiler;
using System.IO;
using Telerik.VSX.TextTemplating;

// Telerik.VSX.TextTemplating's two jobs: a processed file saved where its folder does not exist
// yet, and the text of a template exception made from two compiler errors. Argument: the file's
// path (optional).
class Program
{
    static void Main(string[] args)
    {
        string path = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Generated", "Form1.cs");
        Console.WriteLine("Folder exists before: " + Directory.Exists(Path.GetDirectoryName(path)));

        new ProcessedFile("public partial class Form1 { }").Save(path);
        Console.WriteLine("Saved: " + path);
        Console.WriteLine("Content: " + File.ReadAllText(path));

        CompilerErrorCollection errors = new CompilerErrorCollection();
        errors.Add(new CompilerError("Template.tt", 3, 7, "CS1002", "; expected"));
        errors.Add(new CompilerError("Template.tt", 9, 1, "CS0103", "The name 'x' does not exist in the current context"));
        Console.WriteLine("TemplateException:");
        Console.Write(new TemplateException(errors).ToString());
    }
}
