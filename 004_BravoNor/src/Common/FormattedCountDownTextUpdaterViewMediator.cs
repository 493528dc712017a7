/*
 * Drives a countdown label. On register it translates the view's format key and four time-unit
 * abbreviations, then starts a CountDown toward the view's end time. On each interval it writes
 * the remaining time into the view's text, or dispatches the completion signal once no time is
 * left. Changing the end time cancels the running countdown and builds a new one. Removal detaches
 * the listeners and cancels it.
 */
using BravoNor.Engine.Utilities;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using System;
using strange.extensions.injector.api;

namespace BravoNor.Common
{
    public class FormattedCountDownTextUpdaterViewMediator : Mediator
    {
        [Inject]
        public FormattedCountDownTextUpdaterView View { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject]
        public IRoutineRunner RoutineRunner { private get; set; }

        private CountDown CountDown;
        private string FormatPattern;
        private string DaysAbbreviation;
        private string HoursAbbreviation;
        private string MinutesAbbreviation;
        private string SecondsAbbreviation;

        public const string LOC_TIMESPAN_DAYS_ABBR = "TIMESPAN_DAYS_ABBR";
        public const string LOC_TIMESPAN_HOURS_ABBR = "TIMESPAN_HOURS_ABBR";
        public const string LOC_TIMESPAN_MINUTES_ABBR = "TIMESPAN_MINUTES_ABBR";
        public const string LOC_TIMESPAN_SECONDS_ABBR = "TIMESPAN_SECONDS_ABBR";

        public const string ONE_PART_TIMESPAN_FORMAT = "{0}{1}";
        public const string TWO_PART_TIMESPAN_FORMAT = "{0}{1} {2}{3}";

        public FormattedCountDownTextUpdaterViewMediator()
        {
        }

        public override void OnRegister()
        {
            // Translations are read once here, so the label keeps the language that was active at
            // registration.
            FormatPattern = LocalizationMapper.TranslateString(View.FormatPatternKey);

            DaysAbbreviation = LocalizationMapper.TranslateString(LOC_TIMESPAN_DAYS_ABBR);
            HoursAbbreviation = LocalizationMapper.TranslateString(LOC_TIMESPAN_HOURS_ABBR);
            MinutesAbbreviation = LocalizationMapper.TranslateString(LOC_TIMESPAN_MINUTES_ABBR);
            SecondsAbbreviation = LocalizationMapper.TranslateString(LOC_TIMESPAN_SECONDS_ABBR);

            // The listener is added before the first setup so that later changes to the end time
            // restart the countdown.
            View.EndOfCountDownChangedSignal.AddListener(HandleEndOfCountDownChange);
            SetupCountDown();
        }

        public override void OnRemove()
        {
            if(CountDown != null)
            {
                CountDown.CountdownIntervalSignal.RemoveListener(HandleCountdownInterval);
            }
            View.EndOfCountDownChangedSignal.RemoveListener(HandleEndOfCountDownChange);
            if(CountDown != null)
            {
                CountDown.Cancel();
            }
        }

        /// <summary>
        /// Without an end time no countdown is created and the text stays as it is. Otherwise the
        /// text is written once right away, so it doesn't wait for the first interval.
        /// </summary>
        private void SetupCountDown()
        {
            if(View.EndOfCountDown == null)
            {
                return;
            }

            CountDown = new CountDown(View.EndOfCountDown.Value, 1, RoutineRunner);
            CountDown.CountdownIntervalSignal.AddListener(HandleCountdownInterval);
            UpdateText(CountDown.TimeRemaining());
        }

        private void HandleCountdownInterval(TimeSpan timespan)
        {
            // At zero or negative remaining time the last text stays on screen and completion is
            // signalled instead.
            if(timespan.TotalSeconds > 0)
            {
                UpdateText(timespan);
            }
            else
            {
                View.CountDownCompleteSignal.Dispatch();
            }
        }

        private void HandleEndOfCountDownChange()
        {
            if(CountDown != null)
            {
                CountDown.Cancel();
            }

            SetupCountDown();
        }

        private void UpdateText(TimeSpan timeRemaining)
        {
            // FormatPattern receives the compact span string as its only format argument.
            string formattedText = String.Format(FormatPattern, SimpleTimeSpanFormat(timeRemaining));
            View.SettableText.SetText(formattedText);
        }

        /// <summary>
        /// Shows the two largest units and drops smaller ones without rounding. 1 day 5 hours 40
        /// minutes gives "1" plus the days abbreviation, then " 5" plus the hours abbreviation. 90
        /// seconds gives minutes 1 and seconds 30.
        /// </summary>
        private String SimpleTimeSpanFormat(TimeSpan timespan)
        {
            if(timespan.TotalDays >= 1)
            {
                return string.Format(TWO_PART_TIMESPAN_FORMAT, timespan.Days, DaysAbbreviation, timespan.Hours, HoursAbbreviation);
            }
            if(timespan.TotalHours >= 1)
            {
                return string.Format(TWO_PART_TIMESPAN_FORMAT, timespan.Hours, HoursAbbreviation, timespan.Minutes, MinutesAbbreviation);
            }
            if(timespan.TotalMinutes >= 1)
            {
                return string.Format(TWO_PART_TIMESPAN_FORMAT, timespan.Minutes, MinutesAbbreviation, timespan.Seconds, SecondsAbbreviation);
            }

            // Under a minute only seconds are shown: 45 seconds yields "45" followed by the
            // seconds abbreviation.
            return string.Format(ONE_PART_TIMESPAN_FORMAT, timespan.Seconds, SecondsAbbreviation);
        }
    }
}
