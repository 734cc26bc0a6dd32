/*
 * Persists the time of the last sign-in and classifies a given time as the same day, the next day
 * or a break. The server-time check reads a shared ServerNow and the unsafe one reads the device
 * clock. RecordSignIn stamps the server time.
 */
using UnityEngine;
using System;
using System.Globalization;

namespace NSDailySignInSystem {
    class LastTimeRecord {

        static readonly string Key_LastTime = "logOnLastTime";

        DateTime __time;
        public DateTime lastTime {
			get {
				return __time; 
			}
            set {
				if (__time != value) {
					__time = value;
                	// Written and read back in the invariant culture, so a change of the device's
                	// region between sessions reads the same date.
                	PlayerData.SetString(Key_LastTime, __time.ToString(CultureInfo.InvariantCulture));         
				}
            }
        }

		ServerNow sDate;
        public static LastTimeRecord Create (ServerNow now) {
            // No saved value means MinValue, which makes any real date a break; a malformed string
            // makes Parse throw.
            var strVal = PlayerData.GetString(Key_LastTime, string.Empty);
            return new LastTimeRecord {
                __time = string.IsNullOrEmpty(strVal) ?  System.DateTime.MinValue : System.DateTime.Parse(strVal, CultureInfo.InvariantCulture),
				sDate = now
            };
        }

        public State CalcuSignInState () {
			
			// An unset server time counts as the same day, so no sign-in is due.
			if (sDate.Time == System.DateTime.MinValue) {
				return State.SameDay;
			}
            return calcu(sDate.Time);
        }
        public State UnsafeCalcuSignState () {
            return calcu(DateTime.Now);
        }
		private State calcu(DateTime time) {
			var retState = State.SameDay;
			// Only calendar dates count: last 10th 23:00 and time 11th 08:00 give ContinueDay, the
			// 12th gives DeContinueDay, and so does any earlier date.
			if (lastTime.Date == time.Date) {
				// same day
				// as today
			} else if (time.Date == lastTime.AddDays(1).Date) {
				// continued day
				retState = State.ContinueDay;
			} else {
				// de continued day
				retState = State.DeContinueDay;
			}

			return retState;
		}

        public void RecordSignIn () {
            lastTime = sDate.Time;   
        }
    }
}
