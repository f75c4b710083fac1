/* Stand-in for the GeneXus runtime: cursors that run the generated SQL Server SQL on SQLite. */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier.ADO;
using Microsoft.Data.Sqlite;
namespace GeneXus.Data.NTier
{
   public enum GXType { Int16, Int64, VarChar, DateTime, Blob }

   public enum GxErrorMask { GX_NOMASK }

   public enum GxCacheFrequency { OFF }

   public class ParDef
   {
      public readonly string Name ;
      public readonly GXType Type ;

      /// <summary>
      /// Length and decimals are discarded here, so parameters bind without a size; the GeneXus
      /// runtime keeps them to size and scale its database parameters.
      /// </summary>
      public ParDef( string name , GXType type , int length , int decimals )
      {
         Name = name;
         Type = type;
      }

      public bool Nullable { get; set; }
   }

   public class CursorDef
   {
      public readonly string Stmt ;
      public readonly Object[] ParmDefs ;

      /// <summary>
      /// This stub keeps only the statement and the parameter definitions, so no caching or block
      /// fetching happens; in the GeneXus runtime the other arguments control cursor caching and
      /// fetch size.
      /// </summary>
      public CursorDef( string name , string stmt , bool current , GxErrorMask errMask , bool hold , IDataStoreHelper parent , Object[] parmDefs , int blockSize , GxCacheFrequency cacheFrequency , bool hasNested , bool isForFirst ) : this( name, stmt, errMask, parmDefs)
      {
      }

      public CursorDef( string name , string stmt , GxErrorMask errMask , Object[] parmDefs )
      {
         // SQLite takes no locking hints, no TOP and no convert(bit, n).
         stmt = Regex.Replace( stmt, @"\s*WITH \((UPDLOCK|NOLOCK)\)", "");
         stmt = Regex.Replace( stmt, @"convert\(bit, *(\d)\)", "$1");
         Match top = Regex.Match( stmt, @"^SELECT TOP (\d+) ");
         Stmt = top.Success ? "SELECT " + stmt.Substring( top.Length).TrimEnd() + " LIMIT " + top.Groups[1].Value : stmt;
         ParmDefs = parmDefs;
      }
   }

   public interface IFieldGetter
   {
      short getShort( int id );
      int getInt( int id );
      long getLong( int id );
      bool getBool( int id );
      string getString( int id , int size );
      string getVarchar( int id );
      DateTime getGXDate( int id );
      DateTime getGXDateTime( int id );
      string getBLOBFile( int id , string prefix , string extension );
      bool wasNull( int id );
   }

   public interface IDataStoreHelper
   {
      ICursor[] getCursors( );
      void getResults( int cursor , IFieldGetter rslt , Object[] buf );
   }

   public abstract class DataStoreHelperBase
   {
   }

   public interface ICursor
   {
      int Status { get; }
      void execute( GxDataStore ds , Object[] parms );
      void readNext( IDataStoreHelper helper , int cursor , Object[] buf );
      void close( );
   }

   public abstract class Cursor : ICursor
   {
      private readonly CursorDef def ;
      protected SqliteCommand command ;

      protected Cursor( CursorDef def )
      {
         this.def = def;
      }

      public int Status { get; protected set; }

      // Parameters bind by name; a nullable one comes as its null flag, then its value. A blob's
      // value is a file's path, whose bytes are stored, or else the text itself.
      public virtual void execute( GxDataStore ds , Object[] parms )
      {
         close();
         command = ds.CreateCommand( def.Stmt);
         int i = 0;
         foreach ( ParDef par in def.ParmDefs )
         {
            bool isNull = par.Nullable && (bool)parms[i++];
            Object value = parms[i++];
            if ( par.Type == GXType.Blob )
            {
               value = File.Exists( (string)value) ? File.ReadAllBytes( (string)value) : Encoding.UTF8.GetBytes( (string)value);
            }
            command.Parameters.AddWithValue( "@" + par.Name, isNull ? DBNull.Value : value);
         }
         Status = 0;
      }

      public virtual void readNext( IDataStoreHelper helper , int cursor , Object[] buf )
      {
         Status = 101;
      }

      public virtual void close( )
      {
         command?.Dispose();
         command = null;
      }
   }

   public class ForEachCursor : Cursor
   {
      private SqliteDataReader reader ;

      public ForEachCursor( CursorDef def ) : base( def)
      {
      }

      public override void execute( GxDataStore ds , Object[] parms )
      {
         base.execute( ds, parms);
         reader = command.ExecuteReader();
      }

      public override void readNext( IDataStoreHelper helper , int cursor , Object[] buf )
      {
         if ( reader.Read() )
         {
            helper.getResults( cursor, new GxSqliteFieldGetter( reader), buf);
         }
         else
         {
            Status = 101;
         }
      }

      public override void close( )
      {
         reader?.Dispose();
         reader = null;
         base.close();
      }
   }

   public class UpdateCursor : Cursor
   {
      public UpdateCursor( CursorDef def ) : base( def)
      {
      }

      public override void execute( GxDataStore ds , Object[] parms )
      {
         base.execute( ds, parms);
         command.ExecuteNonQuery();
      }
   }

   public interface IDataStoreProvider
   {
      void execute( int cursor , Object[] parms );
      int getStatus( int cursor );
      void readNext( int cursor );
      void close( int cursor );
   }

   public class DataStoreProvider : IDataStoreProvider
   {
      private readonly IGxContext context ;
      private readonly IDataStoreHelper helper ;
      private readonly Object[][] buffers ;
      private readonly ICursor[] cursors ;

      public DataStoreProvider( IGxContext context , IDataStoreHelper helper , Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
      }

      // A read cursor is left on its first row, or at status 101 when there is none.
      public void execute( int cursor , Object[] parms )
      {
         cursors[cursor].execute( context.GetDataStore( "Default"), parms);
         if ( cursors[cursor] is ForEachCursor )
         {
            readNext( cursor);
         }
      }

      public int getStatus( int cursor )
      {
         return cursors[cursor].Status ;
      }

      public void readNext( int cursor )
      {
         cursors[cursor].readNext( helper, cursor, buffers[cursor]);
      }

      public void close( int cursor )
      {
         cursors[cursor].close();
      }
   }
}

namespace GeneXus.Data.NTier.ADO
{
   public class GxSqliteFieldGetter : IFieldGetter
   {
      private readonly SqliteDataReader reader ;

      public GxSqliteFieldGetter( SqliteDataReader reader )
      {
         this.reader = reader;
      }

      // Columns count from 1; a null reads as the type's empty value.
      public bool wasNull( int id )
      {
         return reader.IsDBNull( id - 1) ;
      }

      public short getShort( int id )
      {
         return wasNull( id) ? (short)0 : reader.GetInt16( id - 1) ;
      }

      public int getInt( int id )
      {
         return wasNull( id) ? 0 : reader.GetInt32( id - 1) ;
      }

      public long getLong( int id )
      {
         return wasNull( id) ? 0 : reader.GetInt64( id - 1) ;
      }

      public bool getBool( int id )
      {
         return ! wasNull( id) && reader.GetBoolean( id - 1) ;
      }

      public string getString( int id , int size )
      {
         return getVarchar( id) ;
      }

      public string getVarchar( int id )
      {
         return wasNull( id) ? "" : reader.GetString( id - 1) ;
      }

      public DateTime getGXDate( int id )
      {
         return getGXDateTime( id).Date ;
      }

      public DateTime getGXDateTime( int id )
      {
         return wasNull( id) ? DateTime.MinValue : reader.GetDateTime( id - 1) ;
      }

      // The blob goes to a new temporary file, whose path is returned.
      public string getBLOBFile( int id , string prefix , string extension )
      {
         if ( wasNull( id) )
         {
            return "" ;
         }
         string path = Path.Combine( Path.GetTempPath(), prefix + Path.ChangeExtension( Path.GetRandomFileName(), extension));
         File.WriteAllBytes( path, reader.GetFieldValue<byte[]>( id - 1));
         return path ;
      }
   }
}
