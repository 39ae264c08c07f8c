using de.allalia.Framework.Components.Forms;
using de.allalia.Framework.Modules;
using Xunit;

namespace ChampionSeries.Tests.Framework
{
    /// <summary>
    /// Hosts (001 ErrorMessage/..., 012 Error/Info, 020 Error/Message) switch on their own spelling of
    /// the message a module (002) sends under another: same-meaning names must be one value.
    /// </summary>
    public class ModuleMessageTests
    {
        [Theory]
        [InlineData(MessageType.ERROR, MessageType.ErrorMessage)]
        [InlineData(MessageType.SET_UI_STATE_ERROR, MessageType.Error)]
        [InlineData(MessageType.STATUSBAR_ERROR, MessageType.Error)]
        [InlineData(MessageType.WARNING, MessageType.WarningMessage)]
        [InlineData(MessageType.MT_WARNING, MessageType.Warning)]
        [InlineData(MessageType.INFO, MessageType.InfoMessage)]
        [InlineData(MessageType.STATUS, MessageType.Message)]
        [InlineData(MessageType.SET_TEXT, MessageType.Info)]
        public void SentSpellingReachesHostCase(MessageType sent, MessageType handled)
        {
            // Equality of two enum names means one underlying value. If they differed, a host
            // switching on its own name would never hit its case for what the module sent.
            Assert.Equal(handled, sent);
        }

        [Fact]
        public void MeaningsStayApart()
        {
            // Joining spellings must not also join meanings: error, warning and info stay three
            // values.
            Assert.NotEqual(MessageType.Error, MessageType.Warning);
            Assert.NotEqual(MessageType.Warning, MessageType.Info);
            Assert.NotEqual(MessageType.Error, MessageType.Info);
        }

        /// <summary>
        /// 002 sends Normal/Enabled/Disabled, 020 switches on Enable/Disable/None.
        /// </summary>
        [Theory]
        [InlineData(ControlState.Enabled, ControlState.Enable)]
        [InlineData(ControlState.Normal, ControlState.Enable)]
        [InlineData(ControlState.Disabled, ControlState.Disable)]
        public void ControlStateSpellingsJoin(ControlState sent, ControlState handled)
        {
            // Normal and Enabled must both land on the host's Enable case.
            Assert.Equal(handled, sent);
            // A state the module sends must never coincide with None.
            Assert.NotEqual(ControlState.None, sent);
        }
    }
}
