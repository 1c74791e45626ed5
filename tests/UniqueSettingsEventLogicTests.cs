/*
 * Tests that the settings collector keeps only the latest setting of each type and then writes all
 * of them into a session at one chosen time.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.Tests
{
    using System;
    using Xunit;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;

    public class UniqueSettingsEventLogicTests
    {
        [Fact]
        public void KeepsTheLatestSettingOfEachTypeAndAddsThemToASession()
        {
            UniqueSettingsEventLogic logic = new UniqueSettingsEventLogic();
            logic.AddSetting(new SettingsChangeEvent(SettingsChangeEventType.CPAPPressure, TimeSpan.FromMinutes(1), 8f));
            logic.AddSetting(new SettingsChangeEvent(SettingsChangeEventType.Humidifier, TimeSpan.FromMinutes(2), 3f));
            logic.AddSetting(new SettingsChangeEvent(SettingsChangeEventType.CPAPPressure, TimeSpan.FromMinutes(3), 9f));
            // The second CPAPPressure change replaces the first, so two settings remain.
            Assert.Equal(2, logic.GetSettings().Count);

            TherapySession session = new TherapySession(new DateTime(2026, 3, 1, 22, 0, 0));
            // Every kept setting is logged at 10 minutes, and the session's last event time moves
            // there too. The pressure keeps its newer value of 9.
            logic.AddSettingsToSession(session, TimeSpan.FromMinutes(10));

            Assert.Equal(2, session.EventLog.Count);
            SettingsChangeEvent pressure = Assert.IsType<SettingsChangeEvent>(session.EventLog[0]);
            Assert.Equal(SettingsChangeEventType.CPAPPressure, pressure.Type);
            Assert.Equal(9f, pressure.Setting);
            Assert.Equal(SettingsChangeEventType.Humidifier, ((SettingsChangeEvent)session.EventLog[1]).Type);
            Assert.All(session.EventLog, settingEvent => Assert.Equal(TimeSpan.FromMinutes(10), settingEvent.EventRelativeTime));
            Assert.Equal(TimeSpan.FromMinutes(10), session.LastEventRelativeTime);
        }
    }
}
