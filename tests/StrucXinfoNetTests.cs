using Xunit;
using XInfoNet;

public class StrucXinfoNetTests
{
    [Fact]
    public void NewRecordStartsReset()
    {
        var record = new strucXinfoNet();
        Assert.NotNull(record.m_sGiudice);
    }
}
