/*
 * Builds a "survey" tracking event from a required type, survey id and status. Setters add an
 * optional wave number, language, completion flag, completion time and raw JSON payload.
 */
namespace Tracking
{
    public class PinSurveyEvent : PinEvent
    {
        public PinSurveyEvent(string type, string surveyId, string status) : base("survey")
        {
            addRequiredParameterAsString("type", type);
            addRequiredParameterAsString("survey_id", surveyId);
            addRequiredParameterAsString("status", status);
        }

        public void setWaveNumber(long waveNumber)
        {
            addParameterAsLong("wave_no", waveNumber);
        }

        public void setLanguage(string language)
        {
            addParameterAsString("lang", language);
        }

        public void setCompleteFlag(string completeFlag)
        {
            // The completion flag is passed through as a string, not a boolean.
            addParameterAsString("complete_flag", completeFlag);
        }

        /// <summary>
        /// The duration is sent as a whole number under "qtime", in whatever unit the caller uses.
        /// </summary>
        public void setCompletionTime(long duration)
        {
            addParameterAsLong("qtime", duration);
        }

        public void setJsonData(SimpleJSON.JSONNode data)
        {
            addParameterAsJsonNode("JSON", data);
        }
    }
}
