using System;
using System.Reflection;
using System.Windows.Forms;
using de.allalia.ChampionSeries.ChampionShot.Intro;
using Xunit;

namespace ChampionSeries.Tests.Programs
{
    /// <summary>
    /// "? › Erste Schritte": the window the main window opens shows both intro pages, a step
    /// clicked explains that step, and ShowIntroOnStartUp (what the host stores on closing)
    /// follows the start-up check box.
    /// </summary>
    public class IntroTests
    {
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        [Fact]
        public void IntroExplainsAClickedStepAndGivesTheStartUpChoice()
        {
            using (var frame = new IntroFrame())
            {
                frame.Show();
                Assert.NotNull(Find<PictureBox>(frame, "pictureBox1").Image);
                Assert.True(frame.ShowIntroOnStartUp);

                var step = Find<Label>(frame, "l_3_startplan");
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(step, new object[] { EventArgs.Empty });
                Assert.Equal("Startplan", Find<Label>(frame, "lTitle").Text);
                Assert.StartsWith("ChampionShot bietet eine einfache Oberfläche", Find<Label>(frame, "lDescription").Text);

                Find<CheckBox>(frame, "cbShowOnStartUp").Checked = false;
                Assert.False(frame.ShowIntroOnStartUp);
            }
        }
    }
}
