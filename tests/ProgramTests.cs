/*
 * Runs the TransMsFile program's entry point in-process with the console captured, then checks the
 * printed text and the converted files. It covers default OpenDocument output beside the input, an
 * explicit output path in a folder that does not exist yet, and the messages for a missing input
 * and for too many arguments.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using Xunit;

namespace TransMsFile.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// A flat OpenDocument presentation, used as the body of the .pptx case.
        /// </summary>
        private const string Presentation = "<?xml version=\"1.0\"?><office:document xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" office:version=\"1.2\" office:mimetype=\"application/vnd.oasis.opendocument.presentation\"><office:body><office:presentation/></office:body></office:document>";

        private static string Run(params string[] args)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            // The entry point is static, so it is invoked with a null target and the argument
            // array as its only parameter.
            Assembly.Load("TransMsFile").EntryPoint.Invoke(null, new object[] { args });
            Console.SetOut(console);
            return output.ToString();
        }

        [Theory]
        [InlineData("a.DOCX", @"{\rtf1 Hello}", ".odt", "text")]
        [InlineData("b.xls", "a,b\n1,2\n", ".ods", "spreadsheet")]
        [InlineData("c.pptx", Presentation, ".odp", "presentation")]
        public void ConvertsToOpenDocumentBesideInput(string name, string body, string ext, string kind)
        {
            string input = Path.Combine(Directory.CreateTempSubdirectory().FullName, name);
            File.WriteAllText(input, body);
            // With no output argument, the extension is appended to the whole name, so a.DOCX
            // yields a.DOCX.odt, and the program prints that path.
            Assert.Contains(input + ext, Run(input));
            using ZipArchive zip = ZipFile.OpenRead(input + ext);
            using StreamReader mimetype = new StreamReader(zip.GetEntry("mimetype").Open());
            // OpenDocument zips store their type in a mimetype entry.
            Assert.Equal("application/vnd.oasis.opendocument." + kind, mimetype.ReadToEnd());
        }

        [Fact]
        public void SavesGivenOutputInItsFormatInNewFolder()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            string input = Path.Combine(dir, "a.doc");
            // The new subfolder is not created here.
            string output = Path.Combine(dir, "new", "a.pdf");
            File.WriteAllText(input, @"{\rtf1 Hello}");
            Assert.Contains(output, Run(input, output));
            Assert.StartsWith("%PDF", File.ReadAllText(output));
        }

        [Theory]
        [InlineData("no such file", "missing.docx")]
        [InlineData("use:TransMsFile", "a.doc", "b.pdf", "c")]
        public void RefusesMissingInputAndTooManyArguments(string message, params string[] args)
        {
            Assert.Contains(message, Run(args));
        }
    }
}
