/* Stand-in for the GeneXus runtime: the string, number and date helpers and the structured-type bases. */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using GeneXus.Application;
namespace GeneXus.Utils
{
   public static class StringUtil
   {
      public static string Str( decimal value , int length , int decimals )
      {
         // A value wider than length comes back whole here, while GeneXus Str fills the field with
         // asterisks.
         return Math.Round( value, decimals).ToString( "F" + decimals, CultureInfo.InvariantCulture).PadLeft( length) ;
      }

      public static string Trim( string s )
      {
         return s.Trim() ;
      }

      // Trailing blanks do not count, as with CHAR columns.
      public static int StrCmp( string s1 , string s2 )
      {
         return string.CompareOrdinal( s1.TrimEnd(), s2.TrimEnd()) ;
      }
   }

   public static class NumberUtil
   {
      public static decimal Val( string s , string decimalPoint )
      {
         NumberFormatInfo format = new NumberFormatInfo { NumberDecimalSeparator = decimalPoint };
         return decimal.TryParse( s, NumberStyles.Number, format, out decimal value) ? value : 0 ;
      }
   }

   public static class DateTimeUtil
   {
      public static DateTime ServerNow( IGxContext context , string dataStore )
      {
         // The dataStore argument is ignored and the local clock is read, whereas the GeneXus
         // runtime asks the database server for its time.
         return DateTime.Now ;
      }

      public static DateTime Today( IGxContext context )
      {
         return DateTime.Today ;
      }

      public static DateTime ResetTime( DateTime dt )
      {
         return dt.Date ;
      }
   }

   public static class GXUtil
   {
      public static void SaveToEventLog( string source , Exception e )
      {
         Console.Error.WriteLine( source + ": " + e);
      }
   }

   public abstract class GxUserType
   {
      protected IGxContext context ;

      public abstract void writexml( XmlWriter oWriter , string sName , string sNameSpace );

      public string ToXml( bool includeHeader , bool includeState , string name , string sNameSpace )
      {
         StringBuilder sb = new StringBuilder();
         using ( XmlWriter oWriter = XmlWriter.Create( sb, new XmlWriterSettings { OmitXmlDeclaration = ! includeHeader }) )
         {
            writexml( oWriter, name, sNameSpace);
         }
         return sb.ToString() ;
      }
   }

   public class GXBaseCollection<T> : List<T> where T : GxUserType
   {
      // idx 0 appends; otherwise the item goes in at that 1-based position.
      public void Add( T item , int idx )
      {
         Insert( idx == 0 ? Count : idx - 1, item);
      }
   }
}
