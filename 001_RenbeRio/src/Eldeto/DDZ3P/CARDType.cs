namespace Eldeto.DDZ3P
{
    /// <summary>
    /// Card-play shapes of the three-player game. Values from ctBomb4 up are bombs: an n-card
    /// bomb is ctBomb4 + n - 4, and the rocket ctBombJ comes last.
    /// </summary>
    public enum CARDType
    {
        ctError = 0,
        ctNone = 1,
        ctOne = 2,
        ctTwo = 3,
        ctThree = 4,
        ctThreeOne = 5,
        ctThreeTwo = 6,
        ctSerial = 7,
        ctDoubleSerial = 8,
        ctPlane = 9,
        ctPlaneOne = 10,
        ctPlaneTwo = 11,
        ctBombBringTwo = 12,
        ctBomb4 = 14,
        ctBombJ = 15
    }
}
