/*
 * Builds a one-line debug string for a data-bag record: the record type, then each stored key and
 * value. Int values and int lists go through the entity formatter, so ids print in that
 * formatter's form. Other values use Convert.ToString.
 */
using System.Collections.Generic;
using System.Text;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Records
{
    public class DataBagRecordFormatter
    {
        private readonly DataBagRecord Record;
        private readonly EntityStringFormatter EntityFormatter;

        public DataBagRecordFormatter(DataBagRecord record,EntityStringFormatter entityFormatter)
        {
            Record = record;
            EntityFormatter = entityFormatter;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            AppendRecordType( builder );
            AppendRecordValues( builder );

            return builder.ToString();
        }

        private void AppendRecordValues(StringBuilder builder)
        {
            // Entries follow the dictionary's enumeration order, and each is prefixed by a comma,
            // giving a shape such as "Damage, [DamageAmount, x], [LaneId, y]".
            foreach (KeyValuePair<RecordKey, object> kvp in Record.GetDictionary())
            {
                string formatted = Format( kvp );
                builder.AppendFormat( ", {0}", formatted );
            }
        }

        private void AppendRecordType(StringBuilder builder)
        {
            builder.Append( Record.RecordType );
        }

        private string Format(KeyValuePair<RecordKey,object> kvp)
        {
            string value = ConvertToString( kvp.Value );
            return string.Format("[{0}, {1}]",kvp.Key,value);
        }

        private string ConvertToString(object value)
        {
            // Every int goes through the entity formatter, including counts such as amounts, not
            // only ids.
            if (value is int)
            {
                return EntityFormatter.Convert( (int) value );
            }

            if (value is List<int>)
            {
                return FormatIntList( (List<int>) value );
            }

            // Bools, enums and strings fall through to here, and a null value gives an empty
            // string.
            return System.Convert.ToString( value );
        }

        private string FormatIntList(List<int> list)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append( "[" );

            for (int i = 0; i < list.Count; i++)
            {
                string id = EntityFormatter.Convert( list[i] );
                // Each id is followed by a comma, so ids 3 and 5 give "[a,b,]", where a and b are
                // their converted forms, and an empty list gives "[]".
                builder.AppendFormat( "{0},", id );
            }

            builder.Append( "]" );

            return builder.ToString();
        }
    }
}
