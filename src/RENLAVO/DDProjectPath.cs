/*
 * Derives Unity project folders from Application.dataPath: the Assets path; the project root, by
 * cutting at the last '/' (e.g. /w/Game/Assets becomes /w/Game); and the folder above the root,
 * with forward slashes.
 */
using System;
using System.IO;

namespace RENLAVO
{
    public static class DDProjectPath{
		//	Unity工程Assets目录
		public static string assetsPath {
			get {
				return UnityEngine.Application.dataPath;
            }
        }
		//	Unity工程根目录
		public static string projectPath {
			get {
				return UnityEngine.Application.dataPath.Substring(0, UnityEngine.Application.dataPath.LastIndexOf('/'));
            }
        }

		//	Unity工程根目录上一级目录
		public static string projectPathParent {
			get {
				return Directory.GetParent(projectPath).FullName.Replace('\\', '/');
            }
        }
    }
}
