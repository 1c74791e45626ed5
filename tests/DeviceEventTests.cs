/*
 * Exercises the device event model through its static members and its ordering. GetInstance picks
 * a typed event from a category code and a sub-type, with or without a value. CalcRelativeTime
 * turns an offset or two timestamps into a session-relative TimeSpan. Sort orders a mixed list
 * through CompareTo. Each test builds its own events, so no test depends on another.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Xunit;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;

    public class DeviceEventTests
    {
        [Theory]
        [InlineData(DeviceEventCategory.Flow, typeof(FlowEvent))]
        [InlineData(DeviceEventCategory.PressureChange, typeof(PressureChangeEvent))]
        [InlineData(DeviceEventCategory.PressurePoint, typeof(PressurePointEvent))]
        [InlineData(DeviceEventCategory.SettingsChange, typeof(SettingsChangeEvent))]
        [InlineData(DeviceEventCategory.SleepLinkOximetry, typeof(SleepLinkOximetryEvent))]
        [InlineData(DeviceEventCategory.Therapy, typeof(TherapyEvent))]
        [InlineData(DeviceEventCategory.DurationBasedTherapy, typeof(DurationBasedTherapyEvent))]
        [InlineData(DeviceEventCategory.TimeAt, typeof(TimeAtEvent))]
        public void GetInstanceMakesTheTypedEventOfTheCategory(DeviceEventCategory category, Type expected)
        {
            // The category is passed as its integer code. Sub-type 2, offset 30 seconds and value
            // 7 must then read back unchanged from the typed event.
            DeviceEvent deviceEvent = DeviceEvent.GetInstance((int)category, 2, TimeSpan.FromSeconds(30), 7f);

            Assert.IsType(expected, deviceEvent);
            Assert.Equal(category, deviceEvent.EventType);
            Assert.Equal((int)category, deviceEvent.EventTypeCode);
            Assert.Equal(2, deviceEvent.EventSubTypeCode);
            Assert.Equal(TimeSpan.FromSeconds(30), deviceEvent.EventRelativeTime);
            // SleepLinkOximetryEvent exposes the value as EventValue, while the other types here
            // use Value, so the check reads whichever one applies.
            SleepLinkOximetryEvent oximetryEvent = deviceEvent as SleepLinkOximetryEvent;
            Assert.Equal(7f, oximetryEvent == null ? deviceEvent.Value : oximetryEvent.EventValue);
        }

        [Fact]
        public void OximetryEventWritesItsValue()
        {
            SleepLinkOximetryEvent oximetryEvent = new SleepLinkOximetryEvent(SleepLinkOximetryEventTypes.SPO2Percent, TimeSpan.FromSeconds(30), 93f);
            // A value of 93 is written without decimal places.
            Assert.Equal("93", oximetryEvent.ToXml(new XmlDocument()).Attributes["Value"].Value);
        }

        [Fact]
        public void GetInstanceWithoutValueMakesStateChangesOnly()
        {
            // Without a value, the StateChange category yields a StateChangeEvent whose Type is
            // the sub-type code. Flow without a value gives null, and StateChange given a value
            // also gives null.
            StateChangeEvent stateChange = Assert.IsType<StateChangeEvent>(DeviceEvent.GetInstance((int)DeviceEventCategory.StateChange, (int)StateChangeEventType.BlowerOff, TimeSpan.Zero));
            Assert.Equal(StateChangeEventType.BlowerOff, stateChange.Type);
            Assert.Null(DeviceEvent.GetInstance((int)DeviceEventCategory.Flow, 0, TimeSpan.Zero));
            Assert.Null(DeviceEvent.GetInstance((int)DeviceEventCategory.StateChange, 0, TimeSpan.Zero, 1f));
        }

        [Fact]
        public void CalcRelativeTimeAddsOrSubtracts()
        {
            TimeSpan previous = TimeSpan.FromMinutes(1);

            // The offset counts as seconds: one minute plus 30 gives 90 seconds, for the int
            // overload and the uint overload alike. The DateTime overload returns the later time
            // minus the earlier one, here five minutes.
            Assert.Equal(TimeSpan.FromSeconds(90), DeviceEvent.CalcRelativeTime(previous, 30));
            Assert.Equal(TimeSpan.FromSeconds(90), DeviceEvent.CalcRelativeTime(previous, 30u));
            Assert.Equal(TimeSpan.FromMinutes(5), DeviceEvent.CalcRelativeTime(new DateTime(2026, 3, 1, 22, 0, 0), new DateTime(2026, 3, 1, 22, 5, 0)));
        }

        [Fact]
        public void EventsSortByTimeThenStateThenSequence()
        {
            TimeSpan five = TimeSpan.FromSeconds(5);
            DeviceEvent blowerOn = new StateChangeEvent(StateChangeEventType.BlowerOn, five);
            DeviceEvent reconnect = new StateChangeEvent(StateChangeEventType.Reconnect, five);
            DeviceEvent flow = new FlowEvent(FlowEventType.TotalLeak, five, 20f);
            DeviceEvent disconnect = new StateChangeEvent(StateChangeEventType.Disconnect, five);
            DeviceEvent blowerOff = new StateChangeEvent(StateChangeEventType.BlowerOff, five);
            DeviceEvent apnea = new TherapyEvent(TherapyEventType.Apnea, TimeSpan.FromSeconds(1));
            DeviceEvent firstPoint = new PressurePointEvent(PressurePointEventType.CPAP, TimeSpan.FromSeconds(9), 8f, EventLocationWithinSession.Unknown, 1);
            DeviceEvent secondPoint = new PressurePointEvent(PressurePointEventType.CPAP, TimeSpan.FromSeconds(9), 9f, EventLocationWithinSession.Unknown, 2);
            // The events are inserted out of order, with the two pressure points reversed, so the
            // expected list reflects the rules of Sort rather than the insertion order.
            List<DeviceEvent> events = new List<DeviceEvent> { secondPoint, blowerOff, flow, disconnect, firstPoint, reconnect, blowerOn, apnea };

            events.Sort();

            // The earliest time comes first. At the same five seconds, BlowerOn and Reconnect come
            // before the flow event, and Disconnect and BlowerOff come after it. The two pressure
            // points at nine seconds are ordered by their last constructor argument, 1 before 2.
            Assert.Equal(new List<DeviceEvent> { apnea, blowerOn, reconnect, flow, disconnect, blowerOff, firstPoint, secondPoint }, events);
            foreach (DeviceEvent deviceEvent in events)
            {
                // Comparing an event with itself must give zero.
                Assert.Equal(0, deviceEvent.CompareTo(deviceEvent));
            }
        }
    }
}
