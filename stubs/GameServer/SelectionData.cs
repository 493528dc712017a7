// Stand-in server: reads the fields it needs from a player's selection data, the protobuf
// message the client sends base64-encoded (1 PlayerId, 5 Faction: 0 Plants, 1 Zombies, 7 Deck:
// map of string to map of int to int). Other fields are skipped.
using System;
using System.Collections.Generic;
using System.Text;

namespace GameServer
{
    public class SelectionData
    {
        public const string MAIN_DECK_KEY = "main";

        public string PlayerId;
        /// <summary>
        /// "P" or "Z", the faction letters of the matchmaking requests.
        /// </summary>
        public string Faction;
        public readonly Dictionary<string, Dictionary<int, int>> Deck = new Dictionary<string, Dictionary<int, int>>();

        /// <summary>
        /// Throws FormatException when the text is not base64 or the bytes are not a protobuf
        /// message.
        /// </summary>
        public static SelectionData FromBase64(string text)
        {
            var data = new SelectionData();
            var reader = new Reader(Convert.FromBase64String(text ?? string.Empty));
            while (!reader.AtEnd)
            {
                int field;
                int wireType;
                reader.ReadTag(out field, out wireType);
                if (field == 1 && wireType == 2)
                {
                    data.PlayerId = Encoding.UTF8.GetString(reader.ReadBytes());
                }
                else if (field == 5 && wireType == 0)
                {
                    data.Faction = reader.ReadVarint() == 0 ? "P" : "Z";
                }
                else if (field == 7 && wireType == 2)
                {
                    data.ReadDeckEntry(new Reader(reader.ReadBytes()));
                }
                else
                {
                    reader.Skip(wireType);
                }
            }
            return data;
        }

        void ReadDeckEntry(Reader entry)
        {
            string key = string.Empty;
            var cards = new Dictionary<int, int>();
            while (!entry.AtEnd)
            {
                int field;
                int wireType;
                entry.ReadTag(out field, out wireType);
                if (field == 1 && wireType == 2)
                {
                    key = Encoding.UTF8.GetString(entry.ReadBytes());
                }
                else if (field == 2 && wireType == 2)
                {
                    var cardEntry = new Reader(entry.ReadBytes());
                    int cardId = 0;
                    int count = 0;
                    while (!cardEntry.AtEnd)
                    {
                        int cardField;
                        int cardWireType;
                        cardEntry.ReadTag(out cardField, out cardWireType);
                        if (cardField == 1 && cardWireType == 0)
                        {
                            cardId = (int)cardEntry.ReadVarint();
                        }
                        else if (cardField == 2 && cardWireType == 0)
                        {
                            count = (int)cardEntry.ReadVarint();
                        }
                        else
                        {
                            cardEntry.Skip(cardWireType);
                        }
                    }
                    cards[cardId] = count;
                }
                else
                {
                    entry.Skip(wireType);
                }
            }
            Deck[key] = cards;
        }

        /// <summary>
        /// The deck rule of the client's deck builder (004 DeckTheme): the main deck holds
        /// deckSize cards, at most maxCopies of any one card.
        /// </summary>
        public bool HasValidMainDeck(int deckSize, int maxCopies)
        {
            Dictionary<int, int> main;
            if (!Deck.TryGetValue(MAIN_DECK_KEY, out main))
            {
                return false;
            }
            int total = 0;
            foreach (var count in main.Values)
            {
                if (count < 1 || count > maxCopies)
                {
                    return false;
                }
                total += count;
            }
            return total == deckSize;
        }

        class Reader
        {
            readonly byte[] Bytes;
            int Position;

            public Reader(byte[] bytes)
            {
                Bytes = bytes;
            }

            public bool AtEnd
            {
                get { return Position >= Bytes.Length; }
            }

            public void ReadTag(out int field, out int wireType)
            {
                ulong tag = ReadVarint();
                field = (int)(tag >> 3);
                wireType = (int)(tag & 7);
            }

            public ulong ReadVarint()
            {
                ulong value = 0;
                for (int shift = 0; shift < 64; shift += 7)
                {
                    byte b = Next();
                    value |= (ulong)(b & 0x7F) << shift;
                    if ((b & 0x80) == 0)
                    {
                        return value;
                    }
                }
                throw new FormatException("varint too long");
            }

            public byte[] ReadBytes()
            {
                int length = checked((int)ReadVarint());
                if (length < 0 || Position + length > Bytes.Length)
                {
                    throw new FormatException("length past the end of the message");
                }
                var result = new byte[length];
                Array.Copy(Bytes, Position, result, 0, length);
                Position += length;
                return result;
            }

            public void Skip(int wireType)
            {
                switch (wireType)
                {
                    case 0:
                        ReadVarint();
                        break;
                    case 1:
                        Advance(8);
                        break;
                    case 2:
                        ReadBytes();
                        break;
                    case 5:
                        Advance(4);
                        break;
                    default:
                        throw new FormatException("unsupported wire type " + wireType);
                }
            }

            void Advance(int count)
            {
                if (Position + count > Bytes.Length)
                {
                    throw new FormatException("field past the end of the message");
                }
                Position += count;
            }

            byte Next()
            {
                if (Position >= Bytes.Length)
                {
                    throw new FormatException("message ends inside a field");
                }
                return Bytes[Position++];
            }
        }
    }
}
