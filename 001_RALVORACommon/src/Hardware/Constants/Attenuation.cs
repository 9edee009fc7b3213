/*
 * Powers of two from 1 to 1024, with each member's value equal to the factor its name spells out.
 */
namespace RALVORA.Common.Hardware.Constants
{
    public enum Attenuation
    {
        One = 1,
        Two = 2,
        Four = 4,
        Eight = 8,
        Sixteen = 16,
        ThirtyTwo = 32,
        SixtyFour = 64,
        OneHundredTwentyEight = 128,
        TwoHundredFiftySix = 256,
        FiveHundredTwelve = 512,
        OneThousandFour = 1024
    }
}
