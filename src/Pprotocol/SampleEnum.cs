/*
 * A protobuf-net contract enum whose wire names and values match each member's C# name and number.
 */
namespace Pprotocol
{
    [ProtoBuf.ProtoContract(Name = "SampleEnum")]
    public enum SampleEnum
    {
        [ProtoBuf.ProtoEnum(Name = "Firest", Value = 1)]
        Firest = 1,
        [ProtoBuf.ProtoEnum(Name = "Second", Value = 2)]
        Second = 2,
    }
}
