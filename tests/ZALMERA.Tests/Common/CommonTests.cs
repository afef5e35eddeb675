using Xunit;
using ZALMERA.Common;

namespace ZALMERA.Tests.Common;

public class CommonTests
{
    [Fact]
    public void AesRoundTripGivesBackThePlainText()
    {
        var cipher = Aes_Class.EncryptStringToBytes_Aes("<Kit Name=\"Accept\"/>");

        Assert.NotEqual("<Kit Name=\"Accept\"/>"u8.ToArray(), cipher);
        Assert.Equal("<Kit Name=\"Accept\"/>", Aes_Class.DecryptStringFromBytes_Aes(cipher));
    }

    [Fact]
    public void AesRefusesEmptyInput()
    {
        Assert.Throws<ArgumentNullException>(() => Aes_Class.EncryptStringToBytes_Aes(""));
    }

    [Fact]
    public void MessageBrokerDeliversNameAndPayloadToSubscriber()
    {
        var broker = new MessageBroker();
        MessageBrokerEventArgs received = null;
        broker.MessageReceived += (_, e) => received = e;

        broker.SendMessage("PROJECT_HAS_BEEN_MODIFIED", 42);

        Assert.Equal("PROJECT_HAS_BEEN_MODIFIED", received.MessageName);
        Assert.Equal(42, received.MessagePayload);
    }
}
