namespace TalleMex.Util.Transcoder
{
    /// <summary>
    /// Pixel layout of a video stream, named as the prober names it ("yuv420p" is PIX_FMT_YUV420P).
    /// </summary>
    public enum PixelFormat
    {
        PIX_FMT_NONE = -1,
        PIX_FMT_YUV420P,
        PIX_FMT_YUYV422,
        PIX_FMT_RGB24,
        PIX_FMT_BGR24,
        PIX_FMT_YUV422P,
        PIX_FMT_YUV444P,
        PIX_FMT_YUV410P,
        PIX_FMT_YUV411P,
        PIX_FMT_GRAY8,
        PIX_FMT_MONOWHITE,
        PIX_FMT_MONOBLACK,
        PIX_FMT_PAL8,
        PIX_FMT_YUVJ420P,
        PIX_FMT_YUVJ422P,
        PIX_FMT_YUVJ444P,
        PIX_FMT_RGBA,
        PIX_FMT_BGRA
    }
}
