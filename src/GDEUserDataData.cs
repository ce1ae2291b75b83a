/*
 * Keeps the player's boat, money, level and star total in private fields; each setter also writes
 * its value through GDEDataManager under Key plus the field's suffix, so every change is saved as
 * it happens. LoadFromDict has to run first, because it sets Key and the starting values.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// The player's saved state (schema UserData); a change is saved at once.
    /// </summary>
    public class GDEUserDataData : IGDEData
    {
        private string _nowcar;
        private int _money;
        private int _nowlevel;
        private int _unlockStarsNumber;

        public string nowcar
        {
            get { return _nowcar; }
            set { _nowcar = value; GDEDataManager.SetString(Key + "_nowcar", value); }
        }

        public int money
        {
            get { return _money; }
            set { _money = value; GDEDataManager.SetInt(Key + "_money", value); }
        }

        public int nowlevel
        {
            get { return _nowlevel; }
            set { _nowlevel = value; GDEDataManager.SetInt(Key + "_nowlevel", value); }
        }

        public int unlockStarsNumber
        {
            get { return _unlockStarsNumber; }
            set { _unlockStarsNumber = value; GDEDataManager.SetInt(Key + "_unlockStarsNumber", value); }
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            // Key is set before the reads below, because each stored name is Key plus a suffix,
            // for example Key + "_money".
            Key = dataKey;
            // Each dict entry is indexed and cast directly, so a missing key or a value of the
            // wrong type throws and stops the load at that field.
            _nowcar = GDEDataManager.GetString(Key + "_nowcar", (string)dict["nowcar"]);
            _money = GDEDataManager.GetInt(Key + "_money", (int)dict["money"]);
            _nowlevel = GDEDataManager.GetInt(Key + "_nowlevel", (int)dict["nowlevel"]);
            _unlockStarsNumber = GDEDataManager.GetInt(Key + "_unlockStarsNumber", (int)dict["unlockStarsNumber"]);
        }
    }
}
