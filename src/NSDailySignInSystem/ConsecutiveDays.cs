/*
 * Stores the sign-in streak in PlayerData, reading it afresh on every get and writing only when
 * the value changes.
 */
namespace NSDailySignInSystem
{
    class ConsecutiveDays
    {
        protected ConsecutiveDays() {}
        LastTimeRecord lastRecord;

        static readonly string Key_Days = "LogOnDays";
        public int days
        {
            get
            {
                return PlayerData.GetInt(Key_Days, 0);
            }
            set
            {
                if (value != PlayerData.GetInt(Key_Days, 0)) {
                    PlayerData.SetInt(Key_Days, value); 
                }
            }
        }

        public void handleOnSignIn (int days) {
            this.days = days;
        }

        /// <summary>
        /// A broken streak is stored as 0 at creation, otherwise the saved count is kept; the check
        /// reads the shared server time, which reports SameDay while still unset.
        /// </summary>
        public static ConsecutiveDays Create (LastTimeRecord lastRecord) {
            var oldDays = PlayerData.GetInt(ConsecutiveDays.Key_Days, 0);
            return new ConsecutiveDays {
                lastRecord = lastRecord,
                days = lastRecord.CalcuSignInState() == State.DeContinueDay ? 0: oldDays ,
            };
        }
    }
}
