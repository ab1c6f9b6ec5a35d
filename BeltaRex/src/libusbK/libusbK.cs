/*
 * Declares libusbK interop values: the DLL name and an optional alternate path, USB descriptor
 * masks, request and endpoint enumerations, flag sets, and the handle contract for pointer,
 * context and cleanup callback. All of these types hold values or signatures only.
 */
namespace libusbK
{
    public static class AllKOptions
    {

        public static string LIBUSBK_FULLPATH_TO_ALTERNATE_DLL;
    }
    public static class AllKConstants
    {

        public const int KLST_STRING_MAX_LEN = 256;

        public const string LIBUSBK_DLL = "libusbK.dll";

        public const byte USB_CONFIG_POWERED_MASK = 192;

        /// <summary>
        /// The low four bits of an endpoint address give the endpoint number, and bit 7 gives its
        /// direction: 0x81 &amp; 15 is 1 and 0x81 &amp; 128 is 128, meaning endpoint 1 IN.
        /// </summary>
        public const byte USB_ENDPOINT_ADDRESS_MASK = 15;

        public const byte USB_ENDPOINT_DIRECTION_MASK = 128;
    }
    public enum BMREQUEST_DIR
    {

        HOST_TO_DEVICE = 0,

        DEVICE_TO_HOST = 1,
    }

    public enum BMREQUEST_RECIPIENT
    {

        DEVICE = 0,

        INTERFACE = 1,

        ENDPOINT = 2,

        OTHER = 3,
    }

    public enum BMREQUEST_TYPE
    {

        STANDARD = 0,

        CLASS = 1,

        VENDOR = 2,
    }

    public enum DeviceInformationType
    {

        DEVICE_SPEED = 1,
    }

    public enum EndpointType
    {

        CONTROL = 0,

        ISOCHRONOUS = 1,

        BULK = 2,

        INTERRUPT = 3,

        /// <summary>
        /// MASK shares the value 3 with INTERRUPT, so ToString of 3 may give either name.
        /// </summary>
        MASK = 3,
    }

    public interface IKLIB_HANDLE
    {

        KLIB_HANDLE_TYPE HandleType { get; }

        System.IntPtr Pointer { get; }

        bool SetCleanupCallback(KLIB_HANDLE_CLEANUP_CB CleanupCallback);

        bool SetContext(System.IntPtr UserContext);

        System.IntPtr GetContext();
    }


    [System.Flags()]
    public enum KHOT_FLAG
    {

        NONE = 0,

        PLUG_ALL_ON_INIT = 1,

        PASS_DUPE_INSTANCE = 2,

        POST_USER_MESSAGE = 4,
    }

    [System.Flags()]
    public enum KISO_FLAG
    {

        NONE = 0,

        SET_START_FRAME = 1,
    }

    public enum KLIB_HANDLE_TYPE
    {

        HOTK = 0,

        USBK = 1,

        USBSHAREDK = 2,

        LSTK = 3,

        LSTINFOK = 4,

        OVLK = 5,

        OVLPOOLK = 6,

        STMK = 7,

        /// <summary>
        /// COUNT is 8, the number of handle kinds above it.
        /// </summary>
        COUNT = 8,
    }
}
