/*
 * Builds platform-specific image resource names from an optional prefix and a file name.
 * GetImageName joins them as prefix_file and lowercases only the prefix. It adds ".png" only in
 * the iOS action of Device.OnPlatform, while the default action leaves the name bare.
 * GetImageNameDepreciated takes a combined "prefix/file.png" string, strips the extension, splits
 * it and delegates to GetImageName.
 */
using System;
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared.Helpers
{
    public class ResourceHelper
    {
        public ResourceHelper()
        { }

        public static string GetImageName(string path, string fileName)
        {
            // Assigned from inside the lambdas, which Device.OnPlatform runs synchronously before
            // the return.
            string platformPath = string.Empty;

            Device.OnPlatform(
                        () => 
                        {
                            if (string.IsNullOrEmpty(path))
                            {
                                platformPath = fileName + ".png";
                            }
                            else
                            {
                                // Example: path "Icons" and fileName "play" give "icons_play.png"
                                // here and "icons_play" in the default action; fileName keeps its
                                // case.
                                path = path.ToLower();
                                if (path.Length > 0)
                                {
                                    platformPath = path + "_" + fileName + ".png";
                                }
                                else
                                {
                                    platformPath = fileName + ".png";
                                }
                            }
                        },
                        null,
                        null,
                        () => 
                        {
                            if (string.IsNullOrEmpty(path))
                            {
                                platformPath = fileName;
                            }
                            else
                            {
                                path = path.ToLower();
                                if (path.Length > 0)
                                {
                                    platformPath = path + "_" + fileName;
                                }
                                else
                                {
                                    platformPath = fileName;
                                }
                            }
                        }
                        );
            return platformPath;
        }

        /// <summary>
        /// A null argument throws NullReferenceException at the Replace call.
        /// </summary>
        public static string GetImageNameDepreciated(string pathAndFile)
        {
            string path = string.Empty;
            string file = string.Empty;
            // Removes every ".png" occurrence, not only a trailing one.
            string fileName = pathAndFile.Replace(".png", string.Empty);

            if (fileName!=null)
            {
                if (fileName.Contains("/"))
                {
                    // Only the first two segments are used, so "a/b/c" yields "a" and "b". A
                    // single non-empty segment such as "play/" makes the index 1 read throw
                    // IndexOutOfRangeException.
                    string[] inputStrings = fileName.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                    path = inputStrings[0];
                    file = inputStrings[1];
                }
                else
                {
                    file = fileName;
                }
            }
            return GetImageName(path, file);
        }
    }
}
