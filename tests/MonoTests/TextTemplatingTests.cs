using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Telerik.VSX.TextTemplating;
using Xunit;

public class TextTemplatingTests
{
    [Fact]
    public void SaveMakesTheMissingFolderAndWritesTheContent()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Sub");
        string path = Path.Combine(folder, "Form1.cs");

        // Both the GUID folder and its "Sub" folder are missing before Save.
        new ProcessedFile("class Form1 { }").Save(path);

        Assert.True(Directory.Exists(folder));
        Assert.Equal("class Form1 { }", File.ReadAllText(path));
        // Deletes the GUID folder, the parent of the one Save created.
        Directory.Delete(Path.GetDirectoryName(folder), true);
    }

    [Fact]
    public void TemplateExceptionTextFollowsEachErrorWithASeparator()
    {
        CompilerErrorCollection errors = new CompilerErrorCollection();
        errors.Add(new CompilerError("T.tt", 1, 1, "CS1002", "first"));
        errors.Add(new CompilerError("T.tt", 2, 1, "CS0103", "second"));
        // A line of 100 dashes and a newline.
        string line = new string('-', 100) + Environment.NewLine;

        // The separator follows every error, the last included.
        string text = "first" + Environment.NewLine + line + "second" + Environment.NewLine + line;
        Assert.Equal(text, new TemplateException(errors).ToString());

        // Serialized and read back, as across an application domain, it keeps its errors.
        using (MemoryStream stream = new MemoryStream())
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, new TemplateException(errors));
            stream.Position = 0;
            Assert.Equal(text, formatter.Deserialize(stream).ToString());
        }
    }
}
