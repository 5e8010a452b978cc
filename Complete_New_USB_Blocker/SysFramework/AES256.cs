namespace SysFramework
{
    /// <summary>
    /// The password of AES_Encrypt and AES_Decrypt.
    /// </summary>
    public static class AES256
    {
        public const string Usb_AES_Salt = "<USB_AES_SALT>";
    }
}
