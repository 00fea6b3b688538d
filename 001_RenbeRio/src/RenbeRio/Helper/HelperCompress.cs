/*
 * Zips a directory tree into one archive and unpacks an archive into a directory, both through
 * SharpZipLib's FastZip. Compress lets any exception reach its caller, while DeCompress logs it
 * and reports failure by returning false.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Object = UnityEngine.Object;
using System;

namespace RenbeRio.Helper
{
    public class HelperCompress
    {
        public static void Compress(string zipPath, string dicrectoryPath)
        {
            // The archive's parent folder is created up front so writing the zip file does not
            // fail on a missing directory.
            string directory = Path.GetDirectoryName(zipPath);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            FastZip fastZip = new FastZip();
            // The true argument makes the archive include files in subdirectories as well.
            fastZip.CreateZip(zipPath, dicrectoryPath, true, string.Empty);
        }

        public static bool DeCompress(string zipPath, string dicrectoryPath)
        {
            try
            {
                if (!Directory.Exists(dicrectoryPath))
                {
                    Directory.CreateDirectory(dicrectoryPath);
                }

                FastZip fastZip = new FastZip();
                fastZip.ExtractZip(zipPath, dicrectoryPath, string.Empty);

                return true;
            }
            catch (Exception e)
            {
                DebugLog.LogException("DeCompress {0} -> {1} Fail", e, zipPath, dicrectoryPath);
            }
            return false;
        }
    }
}
