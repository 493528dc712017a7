// Stand-in for Wwise's AkAuxSendArray: a fixed-capacity list of (aux bus id, send level) pairs.
using System;

public class AkAuxSendArray
{
    private readonly uint[] auxBusIds;
    private readonly float[] levels;

    public AkAuxSendArray(int in_count)
    {
        auxBusIds = new uint[in_count];
        levels = new float[in_count];
    }

    /// <summary>Number of sends added so far.</summary>
    public uint m_Count { get; private set; }

    /// <summary>Adds a send; throws when the array is full, as no room is left for it.</summary>
    public void Add(uint in_AuxBusID, float in_fValue)
    {
        if (m_Count >= auxBusIds.Length)
        {
            throw new InvalidOperationException("AkAuxSendArray is full (" + auxBusIds.Length + " sends)");
        }
        auxBusIds[m_Count] = in_AuxBusID;
        levels[m_Count] = in_fValue;
        m_Count++;
    }
}
