// Stand-in for the qboffice converter library that Program calls: it hands the work to LibreOffice.
using System.Diagnostics;
using System.IO;

namespace qianboofficeIcansee
{
    public static class qboffice
    {
        public static void Convert(string input, ref string output)
        {
            //没有目标格式
            if (output == "") { return; }
            string ext = Path.GetExtension(output).TrimStart('.');
            // LibreOffice names its file after the input, so it writes into a new folder first.
            string dir = Directory.CreateTempSubdirectory().FullName;
            Process.Start("soffice", new[] { "--headless", "--convert-to", ext, "--outdir", dir, input }).WaitForExit();
            File.Move(Path.Combine(dir, Path.GetFileNameWithoutExtension(input) + "." + ext), output, true);
            Directory.Delete(dir, true);
        }
    }
}
