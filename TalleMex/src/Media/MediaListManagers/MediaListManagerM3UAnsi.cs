/*
 * Handles M3U playlists in the system default encoding (Encoding.Default), reported as the m3uA
 * format; parsing and writing come from MediaListManagerM3U.
 */
using System.Text;

namespace TalleMex.Media.MediaListManagers
{
    public class MediaListManagerM3UAnsi : MediaListManagerM3U
    {
        public MediaListManagerM3UAnsi()
            : base()
        {

        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.m3uA;
        }

        public override Encoding GetEncoding()
        {
            return Encoding.Default;
        }
    }
}
