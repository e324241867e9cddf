/*
 * Supplies the base contact converter with two fixed four-column index tables and the BREW item
 * type, and offers the BREW and universal contact formats both as input and as output. The base
 * class reads the tables through getMapFromUniversal and getMapToUniversal and does the field
 * copying itself, so this class holds no per-conversion state. The second table is the first with
 * its first and third columns swapped, row for row.
 */
using TalleMex.FileManagers;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;
using TalleMex.Media.ContactItems;
using TalleMex.Util;

namespace TalleMex.Media.MediaConverters
{
  public class MediaConverterContactsBREW : MediaConverterContacts
  {
    private static readonly IFormatGeneric[] supportedInputFormats =
      new IFormatGeneric[]
      {
        new FormatContact_BREWContacts(),
        new FormatContact_Universal(),
      };

    private static readonly IFormatGeneric[] supportedOutputFormats =
      new IFormatGeneric[]
      {
        new FormatContact_BREWContacts(),
        new FormatContact_Universal(),
      };

    /// <summary>
    /// Each row pairs a value in the first column with one in the third. Every row carries -1 in
    /// the second column, and all but the row for 24 and 15 carry 0 in the fourth, where that row
    /// has -1. Changing a row here needs the matching swapped row in mapToUniversalFromBREW, or the
    /// two directions stop agreeing.
    /// </summary>
    private int[][] mapToBREWFromUniversal = new int[][]
    {
      new int[] {  5, -1,  0,  0},
      new int[] {  1, -1,  1,  0},
      new int[] {  2, -1,  2,  0},
      new int[] {  3, -1,  3,  0},
      new int[] {  4, -1, 10,  0},
      new int[] {  5, -1,  0,  0},
      new int[] {  6, -1,  6,  0},
      new int[] { 13, -1, 38,  0},
      new int[] {  7, -1,  7,  0},
      new int[] {  8, -1, 34,  0},
      new int[] { 26, -1, 12,  0},
      new int[] { 16, -1, 14,  0},
      new int[] { 15, -1, 35,  0},
      new int[] { 18, -1, 16,  0},
      new int[] { 17, -1, 17,  0},
      new int[] { 19, -1, 25,  0},
      new int[] { 21, -1, 18,  0},
      new int[] { 22, -1, 22,  0},
      new int[] { 23, -1, 21,  0},
      new int[] { 24, -1, 15, -1},
      new int[] { 25, -1, 19,  0},
    };

    /// <summary>
    /// Mirror of the table above: -1 in the second column becomes -2, 0 in the fourth becomes -1,
    /// and the single -1 there becomes -2.
    /// </summary>
    private int[][] mapToUniversalFromBREW = new int[][]
    {
      new int[] {  0, -2,  5, -1},
      new int[] {  1, -2,  1, -1},
      new int[] {  2, -2,  2, -1},
      new int[] {  3, -2,  3, -1},
      new int[] { 10, -2,  4, -1},
      new int[] {  0, -2,  5, -1},
      new int[] {  6, -2,  6, -1},
      new int[] { 38, -2, 13, -1},
      new int[] {  7, -2,  7, -1},
      new int[] { 34, -2,  8, -1},
      new int[] { 12, -2, 26, -1},
      new int[] { 14, -2, 16, -1},
      new int[] { 35, -2, 15, -1},
      new int[] { 16, -2, 18, -1},
      new int[] { 17, -2, 17, -1},
      new int[] { 25, -2, 19, -1},
      new int[] { 18, -2, 21, -1},
      new int[] { 22, -2, 22, -1},
      new int[] { 21, -2, 23, -1},
      new int[] { 15, -2, 24, -2},
      new int[] { 19, -2, 25, -1},
    };

    public MediaConverterContactsBREW()
    {
    }

    protected override int[][] getMapFromUniversal()
    {
      return mapToBREWFromUniversal;
    }
    protected override int[][] getMapToUniversal()
    {
      return mapToUniversalFromBREW;
    }

    public override MediaFormatCollection getInputFormats()
    {
      return createFormatCollection(supportedInputFormats);
    }

    /// <summary>
    /// inputFormat is not consulted, so every source is offered the same two formats.
    /// </summary>
    public override MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat)
    {
      return createFormatCollection(supportedOutputFormats);
    }

    public override bool convert(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
    {
      return base.convert(typeof(ContactItemBREW), from, to, ref errorList);
    }
  }
}
