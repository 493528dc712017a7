/*
 * Splits an incoming byte stream into separate UTF-8 text messages, each preceded by a length
 * prefix. A two-state machine first fills a buffer holding the prefix bytes, turns it into a
 * length, then fills a message buffer of that size. ConsumeBytes can be called with chunks of any
 * size, because the partly filled buffers and offsets live in fields and carry over between calls.
 * SetState runs on every transition and gives each phase a fresh buffer with its offset reset to
 * zero, so a finished message is never overwritten by the next one.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BravoNor.AutomationServer
{
    public class AutomationServerMessageParser
    {
        /// <summary>
        /// The parser is always in one of two phases: gathering prefix bytes, or gathering the body
        /// whose size the prefix gave.
        /// </summary>
        private enum MessageParserState
        {
            ReadingMessageLength,
            ReadingMessage
        }

        private MessageParserState ParserState;

        /// <summary>
        /// These buffers and offsets are the only state kept between ConsumeBytes calls. They let a
        /// prefix or body that is split across chunks be completed later.
        /// </summary>
        private byte[] MessageLengthData;
        private int MessageLength;
        private uint CurrentMessageLengthOffset;
        private byte[] MessageData;
        private uint CurrentMessageOffset;

        /// <summary>
        /// This is the prefix size in bytes. The length is read with BitConverter.ToInt32 from
        /// index 0, so the value must be at least 4, and any bytes past the fourth are read in but
        /// ignored.
        /// </summary>
        private readonly uint MessageLengthIdentifierByteCount;
        private readonly uint MaximumMessageLengthBytes;

        /// <summary>
        /// The parser starts in the length phase, so the first bytes it receives are always treated
        /// as a prefix.
        /// </summary>
        public AutomationServerMessageParser(uint messageLengthIdentifierByteCount, uint maximumMessageLength)
        {
            MessageLengthIdentifierByteCount = messageLengthIdentifierByteCount;
            MaximumMessageLengthBytes = maximumMessageLength;

            SetState(MessageParserState.ReadingMessageLength);
        }

        /// <summary>
        /// Fresh arrays are allocated here rather than cleared. The ReadingMessage case sizes its
        /// buffer from MessageLength, so the length must be set before this state is entered.
        /// </summary>
        private void SetState(MessageParserState newState)
        {
            switch (newState)
            {
                case MessageParserState.ReadingMessageLength:
                {
                    MessageLengthData = new byte[MessageLengthIdentifierByteCount];
                    CurrentMessageLengthOffset = 0;
                    MessageLength = 0;
                    break;
                }

                case MessageParserState.ReadingMessage:
                {
                    MessageData = new byte[MessageLength];
                    CurrentMessageOffset = 0;
                    break;
                }
            }

            ParserState = newState;
        }

        /// <summary>
        /// Returns every message completed by this chunk, in arrival order, and an empty list if
        /// none finished. Only the first dataLength bytes of data are read. Example: with a 4-byte
        /// prefix encoding 5, a 6-byte chunk fills the prefix and 2 body bytes and returns nothing;
        /// a following 3-byte chunk completes the body and returns one string.
        /// </summary>
        public List<string> ConsumeBytes(byte[] data, int dataLength)
        {
            var retVal = new List<string>();
            uint currentOffset = 0;

            // Each pass copies as much as the current phase still needs, so one chunk can finish
            // several messages. A body of length zero is only emitted on a pass where unread data
            // remains, because the loop exits when the chunk is used up.
            while (currentOffset < dataLength)
            {
                switch (ParserState)
                {
                    case MessageParserState.ReadingMessageLength:
                    {
                        uint bytesCopied = CopyMaximumBytes(data, (uint) dataLength, currentOffset, MessageLengthData, MessageLengthIdentifierByteCount, CurrentMessageLengthOffset);
                        CurrentMessageLengthOffset += bytesCopied;
                        currentOffset += bytesCopied;

                        // The length is interpreted only once every prefix byte has arrived. A
                        // partial prefix waits for later calls.
                        if (CurrentMessageLengthOffset == MessageLengthIdentifierByteCount)
                        {
                            // Calculate total length of message. This is an Int32 representation of those bytes
                            MessageLength = BitConverter.ToInt32(MessageLengthData, 0);

                            // A negative length, or one above the configured maximum, throws here.
                            // The remaining bytes of this chunk are not processed.
                            if (MessageLength < 0 || MessageLength > MaximumMessageLengthBytes)
                            {
                                throw new Exception();
                            }

                            SetState(MessageParserState.ReadingMessage);
                        }
                        break;
                    }
                    case MessageParserState.ReadingMessage:
                    {
                        uint bytesCopied = CopyMaximumBytes(data, (uint) dataLength, currentOffset, MessageData, (uint) MessageLength, CurrentMessageOffset);
                        CurrentMessageOffset += bytesCopied;
                        currentOffset += bytesCopied;

                        // The message is complete only when the body buffer is full. A partly
                        // filled buffer keeps its offset for the next call.
                        if (CurrentMessageOffset == MessageLength)
                        {
                            string message = Encoding.UTF8.GetString(MessageData);
                            retVal.Add(message);
                            // Returning to the length phase allocates a new body buffer, so the
                            // string that was just decoded does not depend on later data.
                            SetState(MessageParserState.ReadingMessageLength);
                        }

                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Copies the smaller of what the source still holds and what the destination still needs,
        /// and returns that count so the caller can advance both offsets. Example: a source of 10
        /// bytes at offset 7 leaves 3, a destination of 4 at offset 0 needs 4, so 3 bytes are
        /// copied.
        /// </summary>
        private uint CopyMaximumBytes(Array sourceArray, uint sourceLength, uint sourceOffset, Array destinationArray, uint destinationLength, uint destinationOffset)
        {
            uint sourceRemainingBytes = sourceLength - sourceOffset;
            uint destinationRemainingBytes = destinationLength - destinationOffset;

            uint bytesToCopy = Math.Min(sourceRemainingBytes, destinationRemainingBytes);

            Array.Copy(sourceArray, sourceOffset, destinationArray, destinationOffset, bytesToCopy);
            return bytesToCopy;
        }
    }
}
