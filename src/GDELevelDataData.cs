/*
 * Keeps one level's stars and unlock flag in private fields; each setter also writes its value
 * through GDEDataManager under Key plus the field's suffix. LoadFromDict sets Key first, since
 * every later name is built from it.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// A level's saved state (schema LevelData); a change is saved at once.
    /// </summary>
    public class GDELevelDataData : IGDEData
    {
        private int _nowStars;
        private bool _isunlcok;

        public int nowStars
        {
            get { return _nowStars; }
            set { _nowStars = value; GDEDataManager.SetInt(Key + "_nowStars", value); }
        }

        public bool isunlcok
        {
            get { return _isunlcok; }
            set { _isunlcok = value; GDEDataManager.SetBool(Key + "_isunlcok", value); }
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            Key = dataKey;
            // The dict values are indexed and unboxed directly, so a missing key or a value of
            // another type throws.
            _nowStars = GDEDataManager.GetInt(Key + "_nowStars", (int)dict["nowStars"]);
            _isunlcok = GDEDataManager.GetBool(Key + "_isunlcok", (bool)dict["isunlcok"]);
        }
    }
}
