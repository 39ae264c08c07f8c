/*
 * Opens and closes a championship in the running program's main window, started from the start
 * screen or from the assistant. Both tests run the main window through RunningProgram and then
 * check the configurator child with the shared AssertMaximisedWithSteps. That helper requires the
 * child to be the active, maximised MDI child, and requires a clicked step to load into
 * pStepContainer. The static ChampionshipControl is read to see whether a championship is open and
 * which configurator and title it holds. The xUnit collection "Configurator" keeps these tests
 * from running in parallel with the other classes in that collection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.projectmanager.Startup2;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;

namespace ChampionSeries.Tests.Programs
{
    /// <summary>
    /// Opening and closing a championship in the running ChampionShot, with the main window's message
    /// loop (Mono laid the minimised-and-restored child out with a negative scroll range and every later
    /// layout threw; a dialog that disposed itself in its ShowDialog never ended its modal loop).
    /// </summary>
    [Collection("Configurator")]
    public class OpenChampionshipTests
    {
        [Fact]
        public void FromTheStartScreen_ItStaysMaximised_ItsStepsWork_AndDateiSchliessenClosesIt()
        {
            Run(() => new Mainframe(), main =>
            {
                ConfiguratorForm form = OpenFromStartScreen(main);
                AssertMaximisedWithSteps(main, form);

                // The responder presses the confirmation box's first button, and the using block
                // limits it to the close triggered inside.
                using (Answer(IsMessageBox, box => box.Controls.OfType<Button>().First().PerformClick())) // "wirklich schließen?" Ja
                {
                    Click(main, "miFile_Close");
                    // Gives the close time to finish before its effects are checked.
                    Wait(300);
                }
                // A completed close leaves no championship open, disposes the child and removes it
                // from the MDI children.
                Assert.False(ChampionshipControl.IsOpened);
                Assert.True(form.IsDisposed);
                Assert.DoesNotContain(form, main.MdiChildren);
            });
        }

        [Fact]
        public void FromTheAssistant_ANewChampionshipOpens_AndTheAssistantEnds()
        {
            Run(() => new Mainframe(), main =>
            {
                // The title typed in the assistant must come through as the championship's title
                // checked below.
                NewFromAssistant(main, "Bezirksmeisterschaft");
                Wait(300);
                Assert.True(ChampionshipControl.IsOpened);
                Assert.Equal("Bezirksmeisterschaft", ChampionshipControl.Instance.ProjectInfo.Title);
                // Neither the project manager nor the assistant may still be open. The main window
                // must also be enabled again, because a modal dialog disables its owner while it
                // runs.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is ProjectManager || f is StartupAssistant);
                Assert.True(main.Enabled);
                AssertMaximisedWithSteps(main, ChampionshipControl.Configurator);
            });
        }

        private static void AssertMaximisedWithSteps(Form main, ConfiguratorForm form)
        {
            // Waits for the MDI layout to settle before the window state and size are read.
            Wait(500);
            Assert.Same(form, main.ActiveMdiChild);
            Assert.Equal(FormWindowState.Maximized, form.WindowState);
            // Maximised alone is not enough: the child must also cover more than half of the main
            // client height, for example more than 400 of 800 pixels.
            Assert.True(form.Height > main.ClientSize.Height / 2, "the championship's window fills the main window: " + form.Bounds);
            // Clicking step 2's label must create that step and place it in the form's step
            // container.
            ClickStep(form, "l_2_starterinput");
            Control step = (Control)form.GetStep(PublicConstants.Configurator.Steps.STARTER_INPUT);
            Assert.NotNull(step);
            // Find searches nested controls, so the container is found wherever it sits in the
            // form.
            Assert.Same(form.Controls.Find("pStepContainer", true)[0], step.Parent);
        }
    }
}
