/*
 * Wraps one int in an immutable struct that only this assembly can create.
 */
namespace ProtoBuf
{
    public struct SubItemToken
    {
        internal readonly int value;
        internal SubItemToken(int value)
        {
            this.value = value;
        }
    }
}
