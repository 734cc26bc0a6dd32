/*
 * Sign-in day relation: same day, consecutive day, or interrupted run.
 */
using UnityEngine;

namespace NSDailySignInSystem
{
    internal enum State
    {
        SameDay,// 同一天
        ContinueDay, // 连续天数
        DeContinueDay,//中断天数
    }
}
