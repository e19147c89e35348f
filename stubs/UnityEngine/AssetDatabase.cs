// Stand-in for the Unity editor's asset database (UnityEditor.AssetDatabase): an asset created
// under a Resources folder becomes loadable with Resources.Load by its path there, without the
// extension, as in the editor. Assets are kept for the run, not written to disk.
using System.IO;

namespace UnityEditor
{
    public static class AssetDatabase
    {
        public static void CreateAsset(UnityEngine.Object asset, string path)
        {
            asset.name = Path.GetFileNameWithoutExtension(path);
            int at = path.LastIndexOf("/Resources/");
            if (at >= 0)
                UnityEngine.Resources.Register(Path.ChangeExtension(path.Substring(at + "/Resources/".Length), null), asset);
        }
    }
}
