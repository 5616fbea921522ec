/*
 * Stores fixed tables of integers as public static lists. Each Select_ and Contain_ list holds
 * exactly one BatchColumnItem, built from an ascending run of integers that always ends with
 * (int)byte.MaxValue, which is 255. Each list and its item are created once, when the class is
 * first used. The fields are not readonly, so any change to a list, or any reassignment of a
 * field, is seen by every caller. Nothing here reads the values; other code reaches them only
 * through these fields.
 */
using System.Collections.Generic;
#nullable disable
namespace Editor.BLL.ImportExport.Batch
{
    public partial class BatchColumnSource
    {
        /// <summary>
        /// Nine values. The Guides, Links, Lists, PCShortSublinks and MobileShortSublinks select
        /// lists carry the same run. Each field builds its own list and item, so editing one leaves
        /// the others unchanged.
        /// </summary>
        public static List<BatchColumnItem> Select_Group_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      200, 
      230, 
      280, 
      350, 
      400, 
      450, 
      500, 
      600, 
      (int) byte.MaxValue)
    };
        /// <summary>
        /// Differs from the Group run only in its seventh value, 520 instead of 500. The Keyword
        /// and Windows select lists below carry this same 520 run.
        /// </summary>
        public static List<BatchColumnItem> Select_Idea_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      200, 
      230, 
      280, 
      350, 
      400, 
      450, 
      520, 
      600, 
      (int) byte.MaxValue)
    };
        public static List<BatchColumnItem> Select_Keyword_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      200, 
      230, 
      280, 
      350, 
      400, 
      450, 
      520, 
      600, 
      (int) byte.MaxValue)
    };
        public static List<BatchColumnItem> Select_Windows_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      200, 
      230, 
      280, 
      350, 
      400, 
      450, 
      520, 
      600, 
      (int) byte.MaxValue)
    };
        public static List<BatchColumnItem> Select_Guides_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      200, 
      230, 
      280, 
      350, 
      400, 
      450, 
      500, 
      600, 
      (int) byte.MaxValue)
    };
        public static List<BatchColumnItem> Select_Links_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      200, 
      230, 
      280, 
      350, 
      400, 
      450, 
      500, 
      600, 
      (int) byte.MaxValue)
    };
        public static List<BatchColumnItem> Select_Lists_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      200, 
      230, 
      280, 
      350, 
      400, 
      450, 
      500, 
      600, 
      (int) byte.MaxValue)
    };
        public static List<BatchColumnItem> Select_PCShortSublinks_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      200, 
      230, 
      280, 
      350, 
      400, 
      450, 
      500, 
      600, 
      (int) byte.MaxValue)
    };
        public static List<BatchColumnItem> Select_MobileShortSublinks_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      200, 
      230, 
      280, 
      350, 
      400, 
      450, 
      500, 
      600, 
      (int) byte.MaxValue)
    };
        /// <summary>
        /// The shortest select list keeps only the first four values shared by the others, 200
        /// through 350, before the closing 255.
        /// </summary>
        public static List<BatchColumnItem> Select_ShortGuides_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      200, 
      230, 
      280, 
      350, 
      (int) byte.MaxValue)
    };
        /// <summary>
        /// Contain lists carry shorter runs taken from the upper end of the select values. This one
        /// holds 350, 400 and 255, as do Guides, Links, Lists and both ShortSublinks contain lists.
        /// </summary>
        public static List<BatchColumnItem> Contain_Group_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      350, 
      400, 
      (int) byte.MaxValue)
    };
        /// <summary>
        /// Idea, Keyword and Windows drop 350 and keep only 400 and 255. These are the same three
        /// names whose select lists use 520.
        /// </summary>
        public static List<BatchColumnItem> Contain_Idea_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      400, 
      (int) byte.MaxValue)
    };
        public static List<BatchColumnItem> Contain_Keyword_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      400, 
      (int) byte.MaxValue)
    };
        public static List<BatchColumnItem> Contain_Windows_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      400, 
      (int) byte.MaxValue)
    };
        public static List<BatchColumnItem> Contain_Guides_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      350, 
      400, 
      (int) byte.MaxValue)
    };
        public static List<BatchColumnItem> Contain_Links_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      350, 
      400, 
      (int) byte.MaxValue)
    };
        public static List<BatchColumnItem> Contain_Lists_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      350, 
      400, 
      (int) byte.MaxValue)
    };
        public static List<BatchColumnItem> Contain_PCShortSublinks_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      350, 
      400, 
      (int) byte.MaxValue)
    };
        public static List<BatchColumnItem> Contain_MobileShortSublinks_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      350, 
      400, 
      (int) byte.MaxValue)
    };
        /// <summary>
        /// ShortGuides keeps only 350 before 255, which makes it the one contain list without 400,
        /// just as its select list is the one that stops at 350.
        /// </summary>
        public static List<BatchColumnItem> Contain_ShortGuides_Source = new List<BatchColumnItem>
    {
      new BatchColumnItem(
      350, 
      (int) byte.MaxValue)
    };
    }
}
