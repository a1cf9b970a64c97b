/*
 * Drives the stories tab by sending clicks and taps straight to its controls, and checks which
 * sections show, the button colors and what the recovery link does. The link test and its failure
 * case replace the static ConsolePlatform.OpenUri with their own action, so each sets it before
 * tapping.
 */
using System;
using System.Linq;
using ObriLin;
using ObriLin.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace ObriLin.Tests
{
    public class StoriesTests
    {
        readonly StoriesPageView _page;

        public StoriesTests()
        {
            FormsHost.ConsolePlatform.Install();
            _page = (StoriesPageView)((TabbedPage)new App().MainPage).Children[1];
            // Page.DisplayAlert sends its alert through MessagingCenter only once
            // IsPlatformEnabled is on; otherwise it holds the alert back and the alert test would
            // see nothing.
            _page.IsPlatformEnabled = true;
        }

        [Fact]
        public void EachButtonShowsItsSectionsAndMarksItself()
        {
            var buttons = new[] { "StoryOneButton", "StoryTwoButton", "HideAllButton" };
            var shown = new[]
            {
                new[] { "StoryOneLayout", "StoriesLabel" },
                new[] { "StoryTwoLayout", "StoriesLabel" },
                new[] { "PageIntro" },
            };
            // Clicks run in sequence on one page, so each must also undo the last one; after
            // StoryTwoButton, for example, only StoryTwoLayout and StoriesLabel show and only that
            // button is #eba07f, the other two #F15E22.
            for (int i = 0; i < buttons.Length; i++)
            {
                ((IButtonController)_page.FindByName<Button>(buttons[i])).SendClicked();

                foreach (var section in new[] { "PageIntro", "StoryOneLayout", "StoryTwoLayout", "StoriesLabel" })
                    Assert.Equal(shown[i].Contains(section), _page.FindByName<VisualElement>(section).IsVisible);
                foreach (var button in buttons)
                    Assert.Equal(Color.FromHex(button == buttons[i] ? "#eba07f" : "#F15E22"), _page.FindByName<Button>(button).BackgroundColor);
            }
        }

        [Fact]
        public void RecoveryLinkOpensItsAddressAndTurnsVisited()
        {
            Uri opened = null;
            FormsHost.ConsolePlatform.OpenUri = uri => opened = uri;

            Tap();

            Assert.Equal("http://www.na-recovery.org/Help_With_Narcotics_Anonymous_Chat_Online_Meeting.html", opened.ToString());
            Assert.Equal(Color.FromHex("#609"), _page.FindByName<Label>("NaRecoveryLink").TextColor);
        }

        [Fact]
        public void RecoveryLinkThatCannotOpenAlerts()
        {
            FormsHost.ConsolePlatform.OpenUri = uri => throw new InvalidOperationException();
            AlertArguments alert = null;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => alert = args);

            Tap();
            // Unsubscribing keeps this handler from catching later alerts; the asserts rely on the
            // alert having come during Tap.
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);

            Assert.Equal(("Error", "Please Try Again Later.", "OK"), (alert.Title, alert.Message, alert.Cancel));
            Assert.Equal(Color.Default, _page.FindByName<Label>("NaRecoveryLink").TextColor);
        }

        void Tap()
        {
            var link = _page.FindByName<Label>("NaRecoveryLink");
            // Single requires exactly one TapGestureRecognizer on the link and throws otherwise.
            link.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(link);
        }
    }
}
