/*
 * Converts one office document from the command line. Main reads an input path and an optional
 * output path, and turns both into full paths. It stops if the input file is missing, and creates
 * the output's parent folder. When no output is given, it builds one from the input's extension.
 * It then hands both paths to qboffice.Convert, which takes the output by ref, and prints the
 * resulting output path.
 */
using System;
using System.IO;

namespace TransMsFile
{
    class Program
    {

        private static string GetFilename(string input)
        {
            return Path.GetFileName(input);
        }

        private static string GetFileExtension(string input)
        {
            return Path.GetExtension(input);
        }

        private static bool FileExists(string input)
        {
            return File.Exists(input);
        }

        static void Main(string[] args)
        {
      
            string inputfile = "";
            string outputfile = "";
            //没有输入参数
            switch (args.Length)
            {
                // With one argument the output stays empty, which later means a default name is
                // built from the input.
                case 1:
                    inputfile = args[0];
                    break;
                case 2:
                    inputfile = args[0];
                    outputfile = args[1];
                    break;

                // No arguments, or more than two, prints usage and exits without converting.
                case 0:
                default:
                    Console.WriteLine("qboffice : 0.0.1");
                    Console.WriteLine("use:TransMsFile inputfile.doc outputfile.pdf");
                    Console.WriteLine("如果不指定路径,则会保存odt odp等文件");
                    return;
            }

            //实际文件名
            string filename = GetFilename(inputfile);
            // Lowercased so names like "A.DOCX" still match the extension cases below.
            string fileext = GetFileExtension(inputfile).ToLower();

            //没有路径补全路径
            inputfile = Path.GetFullPath(inputfile);
            // An empty output is left as is, since empty marks "not specified".
            if (outputfile != "") { outputfile = Path.GetFullPath(outputfile);}

            //文件不存在
            if (!File.Exists(inputfile))
            {
                Console.WriteLine("no such file ,please input correct file name");
                return;
            }
            //创建输出路径
            if (outputfile != "")
            {
                // DirectoryInfo is used only to reach the parent folder, e.g. "out\a.pdf" gives
                // the full path of "out".
                DirectoryInfo dif = new DirectoryInfo(outputfile);
                string pt = dif.Parent.FullName;
                if (!Directory.Exists(pt))
                {
                    Directory.CreateDirectory(pt);
                }
            }

            //没有指定输出文件名
            switch (fileext)
            {
                case ".doc":
                case ".docx":
                    // The suffix is appended rather than replacing the extension, so "C:\r.docx"
                    // becomes "C:\r.docx.odt" beside the input.
                    if (outputfile == "") { outputfile = inputfile + ".odt";}
                    break;
                case ".pptx":
                case ".ppt":
                    if (outputfile == "") { outputfile = inputfile + ".odp"; }
                    break;
                case ".xlsx":
                case ".xls":
                    if (outputfile == "") { outputfile = inputfile + ".ods"; }
                    break;
                // Other extensions keep an empty output when none was given.
                default:
                    break;
            }

            //调用doc转换
            qianboofficeIcansee.qboffice.Convert(inputfile, ref outputfile);

            //输出
            Console.WriteLine(outputfile);


            // Printed after the output path, which Convert may have changed through ref.
            Console.WriteLine("ok");
        }
    }
}
