/*
 * Ways to place the image and text of a bitmap radio button.
 */
namespace ButtonsEx
{
    public enum BitmapRadioButtonStyle {ImageLeftTextRight, ImageTopTextBottom, TextOnImage};
}
