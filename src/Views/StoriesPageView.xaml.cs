/*
 * Code-behind for a page that shows one of two personal stories at a time. The constructor fills
 * both story labels and sets the starting state: intro visible, both stories and StoriesLabel
 * hidden, and Hide All highlighted. Each of the three button handlers sets all three button colors
 * and all four visibilities, so the result never depends on the state before the click. A separate
 * handler opens an external help page and recolors its link.
 */
using System;
using Xamarin.Forms;

namespace ObriLin.Views
{
    public partial class StoriesPageView : ContentPage
    {
        /// <summary>
        /// Counts taps on the help link since the page was created. Nothing here resets it, so it
        /// only grows.
        /// </summary>
        public int tapCount;

		public StoriesPageView()
        {
            // This must run first, because the named elements used below are assigned inside it.
            InitializeComponent();
            // Story one is joined from four string literals. A \n at the end of a literal breaks
            // the paragraph in the label.
            StoryOneText.Text = "At the young age of three, I was taken away from both of my parents. My world was turned upside down and I had no idea why. Over the years, I slowly began to find out the reason - Addiction. My parents chose a life full of substance abuse over me and my siblings. \n" +
                                "I have went weeks and sometimes even months without communicating with my parents, wondering where they were. During the times I got to see them, I saw things that no child should ever have to see. Eventually, all visitations were taken away. I constantly wondered why, I constantly blamed myself for this; I thought I was the cause of them doing drugs." +
                                "The questions, “why am I not like other kids?” and “why don’t I have my parents?”, have always been in the back of mind. Addiction took my family and destroyed it, and today I still do not fully understand how a parent can choose drugs over their children; I can’t imagine having a child just to leave them. \n" +
                                "Up until recently, I have only looked at the negative effects of addiction. This terrible thing has helped shape me into the young adult that I am, even though that can be hard to believe. Most people think that if you are the child of addiction, you will follow in those same footsteps; that is not my case. I am more than my parents’ addiction.\n";
            // Story two is a single literal with no line breaks.
            StoryTwoText.Text = "I have been affected by opioids through my family, friends, and peers. Many of my family members have fallen prey to the temptations of the partying, all fun\u009D substance abuse lifestyle. Seeing the effects opioids have had on those I love has strongly encouraged me to rebel against that lifestyle. Many of my friends families have also been affected by opioid addiction, namely my best friend. Through her struggle with drug-addicted parents, I have seen how opioids and substance abuse can negatively affect the family of opioid users, their children especially. Many of my classmates, as well, are continuously battling this affliction. My region is united in the fact that this looming epidemic troubles everyone. Opioids have created a war on my homes opportunity to flourish and grow; the use of these harmful substances has drained the very life from this once great place. Through the support of my friends and family, I have been able to grow past my experiences with opioids.";
            
            //Adding colors to buttons
            StoryOneButton.BackgroundColor = Color.FromHex("#F15E22");
            StoryTwoButton.BackgroundColor = Color.FromHex("#F15E22");
            // Hide All starts with the selected color #eba07f, and the visibilities below match
            // HideAllClicked, so the first load looks like a Hide All press.
            HideAllButton.BackgroundColor = Color.FromHex("#eba07f");

            //Default setings for what isVisible
            PageIntro.IsVisible = true;
            StoryOneLayout.IsVisible = false;
            StoryTwoLayout.IsVisible = false;
            StoriesLabel.IsVisible = false;
        }

        /// <summary>
        /// Opens the external help page through Device.OpenUri, then recolors the link text.
        /// </summary>
        public void NaRecoveryLinkTapped(object sender, EventArgs args)
        {
            tapCount++;
            // Any integer modulo 1 is 0, so this test passes on every tap, even after tapCount
            // wraps.
            if (tapCount % 1 == 0)
            {
                try
                {
                    Device.OpenUri(new System.Uri("http://www.na-recovery.org/Help_With_Narcotics_Anonymous_Chat_Online_Meeting.html"));
                    // This line runs only if OpenUri returned without throwing, so a failed open
                    // leaves the color unchanged.
                    NaRecoveryLink.TextColor = Color.FromHex("#609");
                }
                catch (Exception)
                {
                    // The Task from DisplayAlert is not awaited, so the handler returns while the
                    // alert is still showing.
                    DisplayAlert("Error", "Please Try Again Later.", "OK");
                }
            }
        }


        /*
        * These methods controll the buttons for hiding and revealing the stories
        */

        //Show Story One methods
        void StoryOneClicked(object sender, EventArgs e)
        {
            // #eba07f marks the active button, and the other two are reset to #F15E22 so that only
            // one stays highlighted.
            StoryOneButton.BackgroundColor = Color.FromHex("#eba07f");
            StoryTwoButton.BackgroundColor = Color.FromHex("#F15E22");
            HideAllButton.BackgroundColor = Color.FromHex("#F15E22");

            // Only story one's layout is shown. StoriesLabel is visible whenever a story is open
            // and is hidden whenever the intro is shown.
            PageIntro.IsVisible = false;
            StoryOneLayout.IsVisible = true;
            StoryTwoLayout.IsVisible = false;
            StoriesLabel.IsVisible = true;
        }

        //Show Story Two methods
        void StoryTwoClicked(object sender, EventArgs e)
        {
            // Mirrors StoryOneClicked, with the two story buttons and layouts swapping roles.
            StoryOneButton.BackgroundColor = Color.FromHex("#F15E22");
            StoryTwoButton.BackgroundColor = Color.FromHex("#eba07f");
            HideAllButton.BackgroundColor = Color.FromHex("#F15E22");

            PageIntro.IsVisible = false;
            StoryOneLayout.IsVisible = false;
            StoryTwoLayout.IsVisible = true;
            StoriesLabel.IsVisible = true;
        }

        //Hide All Story methods
        void HideAllClicked(object sender, EventArgs e)
        {
            // Restores the exact state the constructor sets, with Hide All highlighted.
            StoryOneButton.BackgroundColor = Color.FromHex("#F15E22");
            StoryTwoButton.BackgroundColor = Color.FromHex("#F15E22");
            HideAllButton.BackgroundColor = Color.FromHex("#eba07f");

            PageIntro.IsVisible = true;
            StoryOneLayout.IsVisible = false;
            StoryTwoLayout.IsVisible = false;
            StoriesLabel.IsVisible = false;
        }
    }
}
