/*
 * Implements the concrete value types of the timeline: a mutable long-backed time unit with
 * arithmetic, a span holding a start and an end unit, and a stripe identifier keyed by mode and
 * order. Arithmetic on MTimeUnit returns a new instance, so Length, Add and Subtract leave their
 * operands unchanged. Equality on MTimeUnit and ManagedStripeID compares values rather than
 * references, which lets equal values act as the same key in hashed collections.
 */
using System;

namespace zalbeLia
{
    [Serializable()]
    public class MTimeUnitSpan : ITimeUnitSpan
    {
        protected bool isEmpty;
        protected ITimeUnit start;
        protected ITimeUnit end;

        public bool IsEmpty()
        {
            return isEmpty;
        }

        /// <summary>
        /// Stores the given references, not copies, so setting Time on either unit later also
        /// changes this span.
        /// </summary>
        public MTimeUnitSpan(ITimeUnit start, ITimeUnit end)
        {
            this.start = start;
            this.end = end;
            this.isEmpty = false;
        }

        /// <summary>
        /// Leaves start and end null, so Start and End return null and Length cannot be computed;
        /// check IsEmpty before reading them.
        /// </summary>
        public MTimeUnitSpan()
        {
            isEmpty = true;
        }

        public ITimeUnit Start
        {
            get
            {
                return start;
            }
        }

        public ITimeUnit End
        {
            get
            {
                return end;
            }
        }

        /// <summary>
        /// Computed on each read as end minus start; for start 100 and end 250 it returns a new
        /// unit of 150.
        /// </summary>
        public ITimeUnit Length
        {
            get
            {
                return end.Subtract(start);
            }
        }
    }

    [Serializable()]
    public class MTimeUnit : ITimeUnit
    {
        public MTimeUnit(long time)
        {
            this.time = time;
        }

        /// <summary>
        /// Copies the numeric value, so the new unit stays independent of t afterwards.
        /// </summary>
        public MTimeUnit(ITimeUnit t)
        {
            time = t.Time;
        }

        protected long time;

        public long Time
        {
            get
            {
                return time;
            }
            set
            {
                 time = value;
            }
        }

        public ITimeUnit Add(ITimeUnit a)
        {
            return new MTimeUnit(Time + a.Time);
        }

        
        public ITimeUnit Subtract(ITimeUnit a)
        {
            return new MTimeUnit(Time - a.Time);
        }

        /// <summary>
        /// The cast keeps only the low 32 bits of the long in the default unchecked context; units
        /// that compare equal have equal Time and therefore equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)Time;
        }

        /// <summary>
        /// Matches any ITimeUnit implementation with the same Time, not only another MTimeUnit.
        /// </summary>
        public override bool Equals(Object o)
        {
            if ((o is ITimeUnit) == false)
            {
                return false;
            }

            return Time == ((ITimeUnit)o).Time;
        }

        public override string ToString()
        {
            return Time.ToString();
        }
    }

    [Serializable()]
    public abstract class MStripeID
    {
        public enum StripeMode
        {
            Invalid = -1,
            Track = 0,
            Master,
            Aux,
            Group,
            Allstripes,
            /// <summary>
            /// Has the value 5, one past Allstripes, so it equals the number of modes from Track
            /// up.
            /// </summary>
            StripeModesCount
        };

        public abstract StripeMode Mode
        {
            get;
        }

        public abstract int Order
        {
            get;
        }
    }

    [Serializable()]
    public class ManagedStripeID : MStripeID
    {
        protected StripeMode mode;
        protected int order;

        public override StripeMode Mode
        {
            get
            {
                return mode;
            }
        }

        public ManagedStripeID()
        {
            mode = StripeMode.Invalid;
            order = -1;
        }

        public ManagedStripeID(StripeMode mode, int order)
        {
            this.mode = mode;
            this.order = order;
        }

        public override int Order
        {
            get
            {
                return order;
            }
        }

        /// <summary>
        /// Equality holds for any MStripeID subclass whose Mode and Order both match, whatever its
        /// runtime type.
        /// </summary>
        private bool DoEquals(MStripeID i)
        {
            return (i.Mode == this.Mode && i.Order == this.Order);
        }

        public bool Equals(MStripeID i)
        {
            if (i == null)
            {
                return false;
            }

            return this.DoEquals(i);
        }

        public override bool Equals(System.Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            MStripeID p = obj as MStripeID;

            if (p == null)
            {
                return false;
            }

            return DoEquals(p);
        }

        /// <summary>
        /// Sums the two hashes, so identifiers that are equal under DoEquals always hash alike,
        /// though different pairs can collide.
        /// </summary>
        public override int GetHashCode()
        {
            return Order.GetHashCode() + Mode.GetHashCode();
        }
    }
}
