namespace NSDailySignInSystem
{
    class CanSignIn
    {
        public CanSignIn() {
            
        }

        LastTimeRecord lastTime;
        public bool canSignIn
        {
            // True on any new date, whether the streak continues or breaks.
            get {
                var state = lastTime.CalcuSignInState();

                return state != State.SameDay;
			}
        }

        /// <summary>
        /// The same rule against the device clock, usable before the reference time is set.
        /// </summary>
        public bool unsafeCheck 
        {
            get {
                var state = lastTime.UnsafeCalcuSignState();

                return state != State.SameDay;
			}
        }


        public static CanSignIn Create (LastTimeRecord lastRecord) {
            return new CanSignIn {
                lastTime =  lastRecord,
            };
        }
    }
}
