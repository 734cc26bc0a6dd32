/*
 * Holds the daily award table taken from the UI manager's config and looks up the entry for a day
 * index.
 */
using System.Collections.Generic;

namespace NSDailySignInSystem
{
    class AwardContainer
    {
        protected AwardContainer (){
        }

        ConsecutiveDays consecutiveDay;
        CanSignIn hasSignIn;


        ConfigAward config;

        public List<ConfigAward.Item> list {
            get {
                return config.list;
            }
        }

        public static AwardContainer Create () {
            return new AwardContainer ();
        }

        /// <summary>
        /// Must run before list or getAward, since both read config.
        /// </summary>
        public void Reset () {
            config = UIManager.Instance.confList.dailyAward;
        }

        /// <summary>
        /// An index past the end gives the last entry, e.g. index 9 of a 7-entry table returns
        /// entry 6; an empty table throws.
        /// </summary>
        public ConfigAward.Item getAward (int days) {
            if (days < config.list.Count) {
                return config.list[days];
            }
            return config.list[config.list.Count-1];
        }
    }
}
