/*
 * Field-less marker component; its presence is its only data.
 */
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class PlaysFaceDown : MarkerComponent
    {
    }
}
