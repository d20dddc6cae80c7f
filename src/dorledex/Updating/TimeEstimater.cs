/*
 * Estimates the progress and remaining time of a loop over items, optionally weighted by item size
 * in bytes. Each iteration must begin with BeginCycle, after which named operations are started
 * and ended one at a time. Each Operation adds up its own measured time, and time between measured
 * operations is charged to NotMeasured, which Operation.Start stops and Operation.End restarts.
 * Averages per item, or per byte for size-dependent operations, are projected onto the remaining
 * work and summed over all operations. With ThrowExceptions false, misuse is silently ignored
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

using System.Xml.Serialization;

using Ionic.Zip;


namespace dorledex.Updating
{
    public class TimeEstimater
    {
        public long TotalItems { get; private set; }
        public long TotalSize { get; private set; }
        public int ItemsCompleted { get; private set; }
        /// <summary>
        /// Collects the gaps between measured operations; it is also in ops, so its time counts in
        /// every estimate.
        /// </summary>
        public TimeEstimater.Operation NotMeasured { get; private set; }
        public TimeEstimater.Operation CurrentOperation { get; private set; }

        /// <summary>
        /// If any operation depends on size, EstimatedProgress switches from item counts to bytes.
        /// </summary>
        public bool SizeDependent
        {
            get
            {
                foreach (var op in ops)
                    if (op.SizeDependent)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// A linear search returning the first operation with that exact name, or null.
        /// </summary>
        public Operation this[string name]
        {
            get 
            {
                foreach (var op in ops)
                    if (op.Name == name)
                        return op;
                return null;
            }
        }

        public bool ThrowExceptions { get; set; }


        public TimeSpan EstimatedTimeLeft
        {
            get
            {
                // Operations with no completed item yet add zero, so early on the sum is too low.
                long ticks = 0;
                foreach (var op in ops)
                    ticks += op.EstimatedTimeLeft.Ticks;
                return new TimeSpan(ticks);
            }
        }

        public string EstimatedTimeLeft_Formatted
        {
            get { return FormatTime(EstimatedTimeLeft); }
        }

        public TimeSpan EstimatedTime
        {
            get
            {
                // Returns MaxValue as soon as any operation has no completed item, which also
                // keeps the sum from overflowing.
                long ticks = 0;
                foreach (var op in ops)
                {
                    TimeSpan time = op.EstimatedTime;
                    if (time == TimeSpan.MaxValue)
                        return TimeSpan.MaxValue;
                    ticks += time.Ticks;
                }
                return new TimeSpan(ticks);
            }
        }

        public string EstimatedTime_Formatted
        {
            get { return FormatTime(EstimatedTime); }
        }

        public DateTime EstimatedFinishTime
        {
            get
            {
                return DateTime.Now + EstimatedTimeLeft;
            }
        }

        /// <summary>
        /// Estimated progress between 0 and 1.
        /// 0 means not started, and 1 means 100%.
        /// </summary>
        public float EstimatedProgress
        {
            get
            {
                float progress = 0;

                if (!SizeDependent)
                {
                    // first add progress from the whole items
                    progress = (float)ItemsCompleted / TotalItems;

                    // then the current item, each operation by its share of the cycle time
                    long DurSum = AvgCycleTime.Ticks;
                    if (DurSum > 0)
                        foreach (Operation op in ops)
                        {
                            progress += op.CurrentItemEstimatedProgress / TotalItems *
                                ((float)op.AvgCycleTime.Ticks / DurSum);
                        }
                }
                else
                {
                    // Returns 0 rather than dividing by a zero total size.
                    if (TotalSize == 0)
                        return 0;

                    // sum of average times for all cycles
                    long DurSum = 0;
                    foreach (Operation op in ops)
                        DurSum += op.AvgCycleTime.Ticks;

                    // progress already processed items
                    progress = (float)TotalProcessedSize / TotalSize;

                    // now the part that depends on one item progress
                    if(DurSum > 0)
                        foreach (Operation op in ops)
                            progress += op.CurrentItemEstimatedProgress *
                                CurItemSize /
                                TotalSize *
                                ((float)op.AvgCycleTime.Ticks / DurSum);
                }

                // The projections can overshoot, so progress is capped at 1.
                return Math.Min(progress, 1);
            }
        }

        /// <summary>
        /// The sum of the per-operation averages, that is, the average time for one whole item.
        /// </summary>
        public TimeSpan AvgCycleTime
        {
            get
            {
                TimeSpan res = TimeSpan.Zero;
                foreach (var op in ops)
                    res += op.AvgCycleTime;
                return res;
            }
            
        }

        public TimeSpan TimePassed
        {
            get
            {
                // StartTime stays MinValue until the first operation starts, and then this reads
                // zero.
                return StartTime != DateTime.MinValue ? DateTime.Now - StartTime : TimeSpan.Zero;
            }
        }

        public string TimePassed_Formatted
        {
            get { return FormatTime(TimePassed); }
        }

        /// <summary>
        /// Holds the built-in operations first, then any added ones; the order sets the order of
        /// the sums.
        /// </summary>
        List<Operation> ops = new List<Operation>();
        DateTime StartTime;
        /// <summary>
        /// Updated by every End of a measured operation.
        /// </summary>
        DateTime FinishTime;
        /// <summary>
        /// Set by BeginCycle(long) and cleared by BeginCycle(); operations copy it when they start.
        /// </summary>
        long CurItemSize;
        /// <summary>
        /// Grows by the size of each finished cycle when the next cycle begins.
        /// </summary>
        long TotalProcessedSize;
        /// <summary>
        /// Starting an operation is refused before the first BeginCycle, and the first BeginCycle
        /// counts no completed item.
        /// </summary>
        bool BeginCycleCalled;
        /// <summary>
        /// Set by SkipCurrentCycle and consumed only by EndProcessing.
        /// </summary>
        bool skipCurrentCycle;
        /// <summary>
        /// MinValue means not paused.
        /// </summary>
        DateTime pause_start_time = DateTime.MinValue;



        protected TimeEstimater()
        {
            ThrowExceptions = true;
        }

        /// <summary>
        /// Item-count mode: no operation depends on size. NotMeasured is added last.
        /// </summary>
        public TimeEstimater(long totalItems)
            : this()
        {
            TotalItems = totalItems;

            ops.Add(new Operation(this, "initializing", false));
            ops.Add(new Operation(this, "processing", false));
            ops.Add(new Operation(this, "finalizing", false));

            NotMeasured = new Operation(this, "not measured", false);
            ops.Add(NotMeasured);
        }

        /// <summary>
        /// Size mode: only "processing" is weighted by bytes, so EstimatedProgress uses byte
        /// fractions.
        /// </summary>
        public TimeEstimater(long totalItems, long totalSize)
            : this()
        {
            TotalItems = totalItems;
            TotalSize = totalSize;

            ops.Add(new Operation(this, "initializing", false));
            ops.Add(new Operation(this, "processing", true));
            ops.Add(new Operation(this, "finalizing", false));

            NotMeasured = new Operation(this, "not measured", false);
            ops.Add(NotMeasured);
        }

        protected enum EstimaterException { OpAlreadyExists, OpDoesNotExist, OpAlreadyStarted, ThisOpAlreadyStarted, OpNotStarted, ThisOpNotStarted, StartProcessingSizeMissing, StartProcessingSizeNotNeeded, NotPaused };

        /// <summary>
        /// Maps a code to an exception, using param[0] for an operation name; with ThrowExceptions
        /// false nothing is thrown and the caller goes on.
        /// </summary>
        protected void Throw(EstimaterException ex, params string [] param)
        {
            if (!ThrowExceptions)
                return;

            switch (ex)
            {
                case EstimaterException.OpAlreadyExists:
                    Throw(new ArgumentException("The TimeEstimater already contains the operation \"" + param[0] + "\"."));
                    break;
                case EstimaterException.OpDoesNotExist:
                    Throw(new ArgumentException("The TimeEstimater does not contain the operation \"" + param[0] + "\"."));
                    break;
                case EstimaterException.OpAlreadyStarted:
                    Throw(new InvalidOperationException("TimeEstimater: There is already a started operation. You must stop it before starting another."));
                    break;
                case EstimaterException.OpNotStarted:
                    Throw(new InvalidOperationException("TimeEstimater: There is no currently started operation."));
                    break;
                case EstimaterException.ThisOpAlreadyStarted:
                    Throw(new InvalidOperationException("Operation \"" + param[0] + "\" already running!"));
                    break;
                case EstimaterException.ThisOpNotStarted:
                    Throw(new InvalidOperationException("Operation \"" + param[0] + "\" is not running!"));
                    break;
                case EstimaterException.StartProcessingSizeMissing:
                    Throw(new InvalidOperationException("The TimeEstimater is in SizeDependent mode. You must pass size to the StartProcessing method."));
                    break;
                case EstimaterException.StartProcessingSizeNotNeeded:
                    Throw(new InvalidOperationException("The TimeEstimater is NOT in SizeDependent mode. You must not pass size to the StartProcessing method."));
                    break;
                case EstimaterException.NotPaused:
                    Throw(new InvalidOperationException("The TimeEstimater was NOT paused!"));
                    break;
                default:
                    // All nine codes are handled, so only a value outside the enum gets here, and
                    // it throws even with ThrowExceptions false.
                    throw new ArgumentOutOfRangeException("ex");
            }
        }

        protected void Throw(Exception ex)
        {
            if (ThrowExceptions)
                throw ex;
        }

        public void AddOperation(string name, bool sizeDependent)
        {
            // With exceptions off, a duplicate is still added, and the indexer keeps returning the
            // first one.
            if (this[name] != null)
                Throw(EstimaterException.OpAlreadyExists, name);
            ops.Add(new Operation(this, name, sizeDependent));
        }

        public bool RemoveOperation(string name)
        {
            Operation op = this[name];
            if (op == null)
                return false;
            return ops.Remove(op);
        }

        public void StartInit()
        {
            // A running NotMeasured is allowed here, because Operation.Start ends it.
            if (CurrentOperation != null && CurrentOperation != NotMeasured && CurrentOperation.Running)
                Throw(EstimaterException.OpAlreadyStarted);
            CurrentOperation = this["initializing"];
            CurrentOperation.Start();
        }

        public void StartProcessing()
        {
            if (CurrentOperation != null && CurrentOperation != NotMeasured && CurrentOperation.Running)
                Throw(EstimaterException.OpAlreadyStarted);
            CurrentOperation = this["processing"];
            CurrentOperation.Start();
        }

        public void StartFinalizing()
        {
            if (CurrentOperation != null && CurrentOperation != NotMeasured && CurrentOperation.Running)
                Throw(EstimaterException.OpAlreadyStarted);
            CurrentOperation = this["finalizing"];
            CurrentOperation.Start();
        }

        public void End()
        {
            // Operation.Start sets CurrentOperation, so this ends the last started operation.
            // After a measured End that restarted NotMeasured, that is NotMeasured. The scan below
            // runs only while CurrentOperation is still null.
            if (CurrentOperation != null)
            {
                CurrentOperation.End();
                return;
            }

            foreach (var op in ops)
                if (op.Running)
                {
                    op.End();
                    return;
                }

            Throw(EstimaterException.OpNotStarted);
        }

        public void EndInit()
        {
            this["initializing"].End();
        }

        public void EndProcessing()
        {
            // A skipped item leaves the totals. TotalItems and ItemsCompleted drop by one, so the
            // next BeginCycle's increment cancels out; with 10 items and 3 done this gives 9 and
            // 2, and then 3 again. CurItemSize is zeroed so that nothing joins TotalProcessedSize,
            // and the processing time is restarted so almost nothing is added.
            if (skipCurrentCycle)
            {
                skipCurrentCycle = false;
                TotalSize -= CurItemSize;
                CurItemSize = 0;
                TotalItems--;
                ItemsCompleted--;

                this["processing"].DontCountCurrentCycle();
            }

            this["processing"].End();
        }

        public void EndFinalizing()
        {
            this["finalizing"].End();
        }

        public void Start(string operationName)
        {
            if (CurrentOperation != null && CurrentOperation != NotMeasured && CurrentOperation.Running)
                Throw(EstimaterException.OpAlreadyStarted);
            CurrentOperation = this[operationName];
            if(CurrentOperation == null)
                Throw(EstimaterException.OpDoesNotExist, operationName);
            CurrentOperation.Start();
        }

        public void End(string operationName)
        {
            var op = this[operationName];
            if (op == null)
                Throw(EstimaterException.OpDoesNotExist, operationName);
            op.End();
        }

        /// <summary>
        /// Clears each operation's per-cycle flag and counts the previous cycle as done, except on
        /// the very first call. Unlike BeginCycle(long), it does not start NotMeasured. It returns
        /// this so calls can be chained.
        /// </summary>
        public TimeEstimater BeginCycle()
        {
            foreach (Operation op in ops)
                op.BeginCycle();

            if (BeginCycleCalled)
            {
                ItemsCompleted++;
                TotalProcessedSize += CurItemSize;
            }

            CurItemSize = 0;
            BeginCycleCalled = true;
            return this;
        }

        public TimeEstimater BeginCycle(long itemSize)
        {
            foreach(Operation op in ops)
                op.BeginCycle();

            if(BeginCycleCalled)
            {
                ItemsCompleted++;
                TotalProcessedSize += CurItemSize;
            }

            BeginCycleCalled = true;
            CurItemSize = itemSize;
            // NotMeasured starts here, so the time from the start of the cycle to the first Start
            // is measured too.
            if (!NotMeasured.Running)
                NotMeasured.Start();

            return this;
        }

        public void SkipCurrentCycle()
        {
            skipCurrentCycle = true;
        }

        /// <summary>
        /// Clears measured times and progress, but keeps the operations, TotalItems and TotalSize.
        /// </summary>
        public void Reset()
        {
            foreach (Operation op in ops)
                op.Reset();

            ItemsCompleted = 0;
            StartTime = DateTime.MinValue;
            FinishTime = DateTime.MinValue;
            CurItemSize = 0;
            TotalProcessedSize = 0;
            BeginCycleCalled = false;
        }

        public void Reset(int totalItems)
        {
            Reset();
            TotalItems = totalItems;
            TotalSize = 0;
            // Switches to item mode by making "processing" independent of size and dropping
            // TotalSize.
            this["processing"].SizeDependent = false;
            NotMeasured.SizeDependent = false;
        }

        public void Reset(int totalItems, long totalSize)
        {
            Reset();
            TotalItems = totalItems;
            TotalSize = totalSize;
            this["processing"].SizeDependent = true;
            NotMeasured.SizeDependent = false;
        }

        internal void Pause()
        {
            if (CurrentOperation == null || !CurrentOperation.Running)
                Throw(EstimaterException.ThisOpNotStarted, "");
            // Only the time of the current operation is corrected later, by Unpause; pausing twice
            // moves the pause start to the later call.
            pause_start_time = DateTime.Now;
        }

        internal void Unpause()
        {
            if(pause_start_time == DateTime.MinValue)
                Throw(EstimaterException.NotPaused, "");
            TimeSpan pause_time = DateTime.Now - pause_start_time;
            // Moving the start forward by the pause length keeps the pause out of both the
            // duration and the current item's progress.
            CurrentOperation.SubstractPauseTime(pause_time);
            pause_start_time = DateTime.MinValue;
        }

        /// <summary>
        /// True if the estimater is paused, while CurrentOperation may still be running.
        /// </summary>
        public bool IsPaused
        {
            get { return pause_start_time != DateTime.MinValue; }
        }

        public void Clear()
        {
            // The built-in operations go too, so the indexer returns null for them afterwards.
            ops.Clear();
        }

        public static string FormatTime(TimeSpan time)
        {
            // 1.5 h gives "1 h, 30 min", 90 s gives "1 min, 30 sec" and 45.7 s gives "45 sec";
            // each value is floored.
            if (time.TotalHours >= 1)
                return ((int)Math.Floor(time.TotalHours)).ToString() + " h, " + time.Minutes + " min";
            else if (time.TotalMinutes >= 1)
                return ((int)Math.Floor(time.TotalMinutes)).ToString() + " min, " + time.Seconds + " sec";
            else 
                return ((int)Math.Floor(time.TotalSeconds)).ToString() + " sec";
        }


        /// <summary>
        /// One timed phase of the loop, adding up its duration over all cycles and, if
        /// size-dependent, the bytes it handled.
        /// </summary>
        public class Operation
        {
            public string Name { get; private set; }
            public bool SizeDependent { get; internal set; }
            public int ItemsProcessed { get { return Parent.ItemsCompleted; } }
            public bool Running { get { return running; } }
            public TimeSpan AvgCycleTime
            {
                get
                {
                    // Counts a cycle in which the operation has started, so 9 s over 2 done items
                    // plus a started third gives 3 s.
                    int items = started_in_this_cycle ? ItemsProcessed + 1 : ItemsProcessed;
                    return new TimeSpan(items > 0 ? duration.Ticks / items : 0);
                }
            }
            /// <summary>
            /// Items processed, including the estimated part of the current item.
            /// </summary>
            public float ItemsProcessedIncludingCurrent
            {
                get
                {
                    if (!running)
                        return ItemsProcessed;
                    return ItemsProcessed + CurrentItemEstimatedProgress;
                }
            }
            /// <summary>
            /// Similar as ItemsProcessedIncludingCurrent, but measured in bytes.
            /// </summary>
            public long SizeProcessedIncludingCurrent
            {
                get
                {
                    if (!running)
                        return size_processed;
                    return size_processed + (long)(CurrentItemEstimatedProgress * size_processing);
                }
            }

            /// <summary>
            /// Estimated time (TimeSpan) needed for processing one item. If
            /// there was no item processed yet, it returns zero.
            /// </summary>
            protected TimeSpan OneItemEstimatedTime
            {
                get
                {
                    // The current cycle counts only once the operation has ended, because a
                    // running operation's time is not yet in duration.
                    int items = started_in_this_cycle && !running ? ItemsProcessed + 1 : ItemsProcessed;
                    return new TimeSpan(items > 0 ? duration.Ticks / items : 0);
                }
            }

            /// <summary>
            /// Estimated time in ticks, often a fraction of one, needed for processing
            /// one byte. If there was no item processed yet, it returns zero.
            /// </summary>
            protected double OneSizeEstimatedTime
            {
                get
                {
                    if (!SizeDependent)
                        Parent.Throw(new InvalidOperationException("The operation \"" + Name + "\" does not depend on item size. Please use OneItemEstimatedTime."));

                    // Ticks per byte: 1000 ticks over 2000 bytes gives 0.5.
                    return size_processed > 0 ? (double)duration.Ticks / size_processed : 0;
                }
            }

            /// <summary>
            /// Estimated time of processing of the current item. If this
            /// instance is SizeDependent, item size is taken into account.
            /// </summary>
            public TimeSpan CurrentItemEstimatedTime
            {
                get
                {
                    if (!SizeDependent)
                        return OneItemEstimatedTime;
                    else
                        return new TimeSpan((long)(OneSizeEstimatedTime * size_processing));
                }
            }

            public float CurrentItemEstimatedProgress
            {
                get
                {
                    // Time since start over expected time, capped at 0.99 so that an item never
                    // looks finished before End; it is zero while no estimate exists.
                    return CurrentItemEstimatedTime.Ticks > 0 ? 
                        Math.Min(0.99f, (float)(DateTime.Now - started).Ticks / CurrentItemEstimatedTime.Ticks) :
                        0;
                }
            }

            public TimeSpan EstimatedTimeLeft
            {
                get
                {
                    // Zero until the first item is done. In item mode, with 10 items, 4 done, the
                    // current one 0.5 through and 2 s per item, this gives 5.5 × 2 s = 11 s. In
                    // size mode it is the remaining bytes times the time per byte.
                    if (ItemsProcessed == 0)
                        return TimeSpan.Zero;
                    else if (!SizeDependent)
                        return new TimeSpan((long)(Math.Max(0, Parent.TotalItems - ItemsProcessedIncludingCurrent) * OneItemEstimatedTime.Ticks));
                    else
                        return new TimeSpan(
                            (Parent.TotalSize > 0 ?
                                (long)((Parent.TotalSize - SizeProcessedIncludingCurrent) * OneSizeEstimatedTime) : 0));
                }
            }

            /// <summary>
            /// Estimated total time of this operation. If there was no item
            /// processed yet, it returns MaxValue.
            /// </summary>
            public TimeSpan EstimatedTime
            {
                get
                {
                    if (ItemsProcessed == 0)
                        return TimeSpan.MaxValue;
                    else if (!SizeDependent)
                        return new TimeSpan(Parent.TotalItems * OneItemEstimatedTime.Ticks);
                    else
                        return new TimeSpan((long)(Parent.TotalSize * OneSizeEstimatedTime));
                }
            }

            /// <summary>
            /// Estimated time of the end of processing of the current item. If this
            /// instance is SizeDependent, item size is taken into account.
            /// </summary>
            public TimeSpan CurrentItemEstimatedTimeLeft
            {
                get
                {
                    // The expected time of the current item, scaled by the fraction still to go.
                    return new TimeSpan((long)(CurrentItemEstimatedTime.Ticks * (1 - CurrentItemEstimatedProgress)));
                }
            }

            /// <summary>
            /// Shifted forward by SubstractPauseTime after a pause.
            /// </summary>
            DateTime started;
            TimeSpan duration;
            long size_processed;
            /// <summary>
            /// The size of the current item, copied from the parent at Start and added to
            /// size_processed at End.
            /// </summary>
            long size_processing;
            TimeEstimater Parent;
            bool running;
            /// <summary>
            /// Cleared by BeginCycle, and set by Start or Skip.
            /// </summary>
            bool started_in_this_cycle;

            internal Operation(TimeEstimater parent, string name, bool sizeDependent)
            {
                Parent = parent;
                Name = name;
                SizeDependent = sizeDependent;
                Reset();
            }

            public void Start()
            {
                if (running)
                    Parent.Throw(EstimaterException.ThisOpAlreadyStarted, Name);
                if (!Parent.BeginCycleCalled)
                    Parent.Throw(new InvalidOperationException("BeginCycle() not called! You must call it in every iteration before starting any operation."));
                // NotMeasured is exempt because it is restarted after every measured operation
                // within a cycle.
                if (started_in_this_cycle && this != Parent.NotMeasured)
                    Parent.Throw(new InvalidOperationException("The operation \"" + Name + "\" was already started in this cycle!"));



                started = DateTime.Now;
                size_processing = Parent.CurItemSize;
                started_in_this_cycle = true;

                // A measured start ends NotMeasured, but the first start of the run only records
                // StartTime; if BeginCycle(long) had already started NotMeasured, StartTime is set
                // by then, and the ending below applies.
                if (this != Parent.NotMeasured)
                {
                    if (Parent.StartTime == DateTime.MinValue)
                        Parent.StartTime = started;
                    else
                        Parent.NotMeasured.End();
                }
                else
                    if (Parent.StartTime == DateTime.MinValue)
                        Parent.StartTime = started;

                Parent.CurrentOperation = this;
                running = true;
            }

            public void End()
            {
                if (!running)
                    Parent.Throw(EstimaterException.ThisOpNotStarted, Name);

                duration += DateTime.Now - started;
                if (SizeDependent)
                    size_processed += size_processing;

                if (this != Parent.NotMeasured)
                {
                    Parent.FinishTime = DateTime.Now;

                    // While items remain, NotMeasured restarts, so the gap until the next Start is
                    // measured. ItemsProcessed excludes the current cycle, so this also happens
                    // during the last item.
                    if (ItemsProcessed < Parent.TotalItems)
                        Parent.NotMeasured.Start();
                }

                running = false;
            }

            public void DontCountCurrentCycle()
            {
                // Restarting the clock and zeroing the size makes the following End add only the
                // time since this call, and no bytes.
                started = DateTime.Now;
                size_processing = 0;
            }

            public void Skip()
            {
                if (running)
                    Parent.Throw(EstimaterException.ThisOpAlreadyStarted, Name);

                // Marks the operation as done this cycle without timing it. The cycle then counts
                // in its averages with no added time, and a later Start in the same cycle is
                // refused.
                started_in_this_cycle = true;
            }

            internal void BeginCycle()
            {
                started_in_this_cycle = false;
            }

            public void Reset()
            {
                duration = TimeSpan.Zero;
                running = false;
                size_processed = 0;
                size_processing = 0;
                started_in_this_cycle = false;
            }

            /// <summary>
            /// Only used by the parent TimeEstimater to skip the time of the pause.
            /// </summary>
            internal void SubstractPauseTime(TimeSpan pause_time)
            {
                // For example, a start at 10:00:00 and a 30-second pause give 10:00:30.
                started = started + pause_time;
            }

            public override string ToString()
            {
                return Name + " (" + duration.ToString() + ")";
            }
        }
    }
}
