/*
 * Answers whether a sign-in is due from a shared LastTimeRecord: canSignIn checks against the
 * shared server time and unsafeCheck against the device clock, each true unless the result is
 * SameDay.
 */
namespace NSDailySignInSystem
{
    class CanSignIn
    {
        public CanSignIn() {
            
        }

        LastTimeRecord lastTime;
        public bool canSignIn
        {
            get {
                return lastTime.CalcuSignInState() != State.SameDay;
			}
        }

        public bool unsafeCheck 
        {
            get {
                return lastTime.UnsafeCalcuSignState() != State.SameDay;
			}
        }


        public static CanSignIn Create (LastTimeRecord lastRecord) {
            return new CanSignIn {
                lastTime =  lastRecord,
            };
        }
    }
}
