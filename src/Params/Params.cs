/*
 * Wraps a single value of one of seven types in a common Param base, so values of different types
 * can pass through one parameter type and be read back with a typed getter. Factory picks the
 * concrete wrapper by C# overload resolution on the argument's static type, AbsParam<T> stores the
 * value, and each Param_ subclass overrides only the getter for its own type. Any other getter
 * reaches the base version and throws NotImplementedException, so the reader must know which type
 * was stored.
 */
using System;
using UnityEngine;

namespace Params
{
    /// <summary>
    /// Every getter throws by default and each subclass overrides exactly one; for example,
    /// Param_int answers GetInt while its GetBool throws.
    /// </summary>
    public abstract class Param
    {
        protected Param()
        {
        }

        public virtual int GetInt()
        {
            throw new NotImplementedException();
        }

        public virtual bool GetBool()
        {
            throw new NotImplementedException();
        }

        public virtual string GetString()
        {
            throw new NotImplementedException();
        }

        public virtual Vector3 GetVector3()
        {
            throw new NotImplementedException();
        }

        public virtual object GetObject()
        {
            throw new NotImplementedException();
        }

        public virtual Action GetDel()
        {
            throw new NotImplementedException();
        }

        public virtual uint GetUInt()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Holds the wrapped value in the public field mVal, which stays writable after construction;
    /// the class adds no getter of its own.
    /// </summary>
    public class AbsParam<T> : Param
    {
        public T mVal = default(T);

        public AbsParam(T i)
        {
            mVal = i;
        }
    }

    /// <summary>
    /// The overload is chosen at compile time: Create(5) gives Param_int, Create(5u) gives
    /// Param_uint, Create("a") gives Param_string, and a value whose static type is object gives
    /// Param_object even when it holds an int, so its GetInt throws.
    /// </summary>
    public static class Factory
    {
        public static Param_int Create(int t)
        {
            return new Param_int(t);
        }

        public static Param_bool Create(bool t)
        {
            return new Param_bool(t);
        }

        public static Param_string Create(string t)
        {
            return new Param_string(t);
        }

        public static Param_Vector3 Create(Vector3 t)
        {
            return new Param_Vector3(t);
        }

        public static Param_object Create(object t)
        {
            return new Param_object(t);
        }

        public static Param_del Create(Action t)
        {
            return new Param_del(t);
        }

        public static Param_uint Create(uint t)
        {
            return new Param_uint(t);
        }
    }

    public class Param_int : AbsParam<int>
    {
        public Param_int(int t)
            : base(t)
        {
        }

        public override int GetInt()
        {
            return mVal;
        }
    }

    public class Param_uint : AbsParam<uint>
    {
        public Param_uint(uint t)
            : base(t)
        {
        }

        public override uint GetUInt()
        {
            return mVal;
        }
    }

    public class Param_bool : AbsParam<bool>
    {
        public Param_bool(bool t)
            : base(t)
        {
        }

        public override bool GetBool()
        {
            return mVal;
        }
    }

    public class Param_string : AbsParam<string>
    {
        public Param_string(string t)
            : base(t)
        {
        }

        public override string GetString()
        {
            return mVal;
        }
    }

    public class Param_Vector3 : AbsParam<Vector3>
    {
        public Param_Vector3(Vector3 t)
            : base(t)
        {
        }

        public override Vector3 GetVector3()
        {
            return mVal;
        }
    }

    public class Param_object : AbsParam<object>
    {
        public Param_object(object t)
            : base(t)
        {
        }

        public override object GetObject()
        {
            return mVal;
        }
    }

    public class Param_del : AbsParam<Action>
    {
        public Param_del(Action t)
            : base(t)
        {
        }

        /// <summary>
        /// Returns the stored delegate itself, not its result, and the caller must invoke it.
        /// </summary>
        public override Action GetDel()
        {
            return mVal;
        }
    }
}
