/*
 * Converter quality choice; none is zero, so an unset field reads as none.
 */
namespace TalleMex.Media.MediaProps
{
    public enum MediaConverterQualityLevel{none, bestQuality, bestCompression};
}
