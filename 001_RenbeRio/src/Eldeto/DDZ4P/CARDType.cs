namespace Eldeto.DDZ4P
{
    /// <summary>
    /// Card-play shapes. An n-card bomb is ctBomb4 + n - 4, so ctBomb11 is the eleven-card bomb;
    /// the four-joker bomb ctBombJ lies above every other bomb.
    /// </summary>
    public enum CARDType
    {
        ctError = 0,
        ctPass = 1,
        ctUnkown = 2,
        ctOne = 3,
        ctTwo = 4,
        ctThree = 5,
        ctThreeTwo = 6,
        ctSerial = 7,
        ctDoubleSerial = 8,
        ctPlane = 9,
        ctPlaneTwo = 10,
        ctBomb4 = 11,
        ctBomb11 = 18,
        ctBomb14 = 21,
        ctBombJ = 22
    }
}
