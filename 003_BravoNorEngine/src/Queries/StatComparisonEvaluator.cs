namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// Compares a stat against a fixed amount: value = amount, value &lt;= amount or value &gt;= amount.
    /// </summary>
    public static class StatComparisonEvaluator
    {
        public static bool CompareValue(int value, int checkAmount, StatComparisonOperator comparisonOperator)
        {
            switch (comparisonOperator)
            {
                case StatComparisonOperator.LessOrEqual:
                    return value <= checkAmount;
                case StatComparisonOperator.GreaterOrEqual:
                    return value >= checkAmount;
                default:
                    return value == checkAmount;
            }
        }
    }
}
