/*
 * Declares an empty class with only a default constructor.
 */
namespace Car_Console
{
    class usb_data
    {
        public usb_data() { }//コンストラクタ
    }
}
