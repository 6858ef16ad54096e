/*
 * Checks an observer Subject when observers are attached, or Notify is re-entered, during a
 * notification. Also covers TimeStamp ordering and copying, the hyperbolic sine functions, and
 * SignalInfo matching rules. Recorder logs each message id it gets and runs an optional hook
 * inside Update, which lets a test change the subject mid-notification.
 */
using System;
using System.Collections.Generic;
using DORLAFEN_Math;
using DORLAFEN_Patterns.Observer;
using DORLAFEN_Patterns.TimeStamp;
using TelroVel;
using Xunit;

namespace Tests
{
    public class PatternsMathSignalTests
    {
        class Recorder : IObserver
        {
            public readonly List<int> Messages = new List<int>();
            public Action<int> OnUpdate;
            public void Update(object subject, int nMsgNotify, object parameter) { Messages.Add(nMsgNotify); if (OnUpdate != null) OnUpdate(nMsgNotify); }
        }

        [Fact]
        public void Subject_ObserverAttachedDuringNotifyThenDetachedGetsNoMore()
        {
            Subject subject = new Subject();
            Recorder first = new Recorder(), late = new Recorder();
            first.OnUpdate = msg => { if (msg == 1) subject.Attach(late); };
            subject.Attach(first);
            subject.Notify(1);
            subject.Detach(late);
            subject.Notify(2);
            // late was attached while message 1 was being sent and still received it; after Detach
            // it gets nothing from message 2.
            Assert.Equal(new[] { 1 }, late.Messages);
        }

        [Fact]
        public void Subject_NestedNotifyAfterAttachInUpdateDoesNotThrow()
        {
            Subject subject = new Subject();
            Recorder first = new Recorder(), late = new Recorder();
            // Re-entering Notify from Update right after an Attach must not throw, and first sees
            // message 2 before the outer Notify returns.
            first.OnUpdate = msg => { if (msg == 1) { subject.Attach(late); subject.Notify(2); } };
            subject.Attach(first);
            subject.Notify(1);
            Assert.Equal(new[] { 1, 2 }, first.Messages);
        }

        [Fact]
        public void TimeStamp_ModifyOrdersLaterChangesHigher()
        {
            TimeStamp first = new TimeStamp(), second = new TimeStamp();
            first.Modify();
            second.Modify();
            Assert.True(second > first);
            // The copy constructor keeps the source's Time.
            Assert.Equal(first.Time, new TimeStamp(first).Time);
        }

        [Theory]
        [InlineData(0.0)]
        [InlineData(-1.0)]
        [InlineData(3.5)]
        public void SinhAndAsinhAreInverse(double x)
        {
            // Compared with the framework's Math.Sinh to 10 decimal places, then round-tripped
            // through asinh.
            Assert.Equal(System.Math.Sinh(x), DORLAFEN_Math_SpecialFunction.sinh(x), 10);
            Assert.Equal(x, DORLAFEN_Math_SpecialFunction.asinh(DORLAFEN_Math_SpecialFunction.sinh(x)), 10);
        }

        [Fact]
        public void SignalInfo_IsEqualRules()
        {
            SignalInfo time = new SignalInfo { ChannelID = EnumChannelDefine.TIME };
            SignalInfo fl1 = new SignalInfo { ChannelID = EnumChannelDefine.FL1, ChannelName = "FITC", ChannelSignalType = EnumChannelSignalType.A };
            SignalInfo fl1Other = new SignalInfo { ChannelID = EnumChannelDefine.FL2, ChannelName = "fitc", ChannelSignalType = EnumChannelSignalType.A };
            Assert.False(time.IsEqual(fl1));
            // fl1Other differs in channel id and in the case of its name, yet matches: the signal
            // type is the same and the name is compared ignoring case.
            Assert.True(fl1.IsEqual(fl1Other));
            Assert.True(fl1.IsFluorescenceChannel());
            Assert.False(time.IsFluorescenceChannel());
        }
    }
}
