/*
 * Checks that the StoredTherapyDataType setter of PatientTherapyDeviceDataRaw keeps each of the
 * four defined stored types and refuses any other value.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.Tests
{
    using Xunit;
    using Zentevik.Obtedex.TherapyDataContainers.Base;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO;

    public class PatientTherapyDeviceDataRawTests
    {
        [Theory]
        [InlineData(StoredTherapyDataTypes.Merlin)]
        [InlineData(StoredTherapyDataTypes.REMStar)]
        [InlineData(StoredTherapyDataTypes.Simplus)]
        [InlineData(StoredTherapyDataTypes.System60Series)]
        public void AcceptsTheStoredTypes(StoredTherapyDataTypes type)
        {
            PatientTherapyDeviceDataRaw raw = new PatientTherapyDeviceDataRaw();
            raw.StoredTherapyDataType = type;

            Assert.Equal(type, raw.StoredTherapyDataType);
        }

        [Fact]
        public void RefusesAnyOtherType()
        {
            PatientTherapyDeviceDataRaw raw = new PatientTherapyDeviceDataRaw();

            // 42 is outside the enum. Assert.Throws demands exactly System.Exception, not a
            // subclass of it.
            Assert.Throws<System.Exception>(() => raw.StoredTherapyDataType = (StoredTherapyDataTypes)42);
        }
    }
}
