/* Stand-in for the GeneXus runtime: the context and its data stores, each one SQLite connection
   inside a transaction that CommitDataStores commits. */
using System;
using System.Collections.Generic;
using GeneXus.Data;
using Microsoft.Data.Sqlite;
namespace GeneXus.Application
{
   public interface IGxContext
   {
      short Gx_err { get; set; }
      bool IsSubmitted { get; }
      Dictionary<string, GxDataStore> DataStores { get; }
      GxDataStore GetDataStore( string name );
      void SetDefaultTheme( string theme );
      void SetSubmitInitialConfig( IGxContext context );
      void CommitDataStores( string callerName );
      void CloseConnections( );
   }

   public class GxContext : IGxContext
   {
      public short Gx_err { get; set; }
      public bool IsSubmitted { get; private set; }
      public Dictionary<string, GxDataStore> DataStores { get; } = new Dictionary<string, GxDataStore>();

      public GxDataStore GetDataStore( string name )
      {
         return DataStores[name] ;
      }

      public void SetDefaultTheme( string theme )
      {
         // No web layer in this stand-in: a theme has nothing to style.
      }

      public void SetSubmitInitialConfig( IGxContext context )
      {
         foreach ( KeyValuePair<string, GxDataStore> ds in context.DataStores )
         {
            DataStores[ds.Key] = new GxDataStore( ds.Value.ConnectionString);
         }
         IsSubmitted = true;
      }

      public void CommitDataStores( string callerName )
      {
         foreach ( GxDataStore ds in DataStores.Values )
         {
            ds.Commit();
         }
      }

      public void CloseConnections( )
      {
         foreach ( GxDataStore ds in DataStores.Values )
         {
            ds.Close();
         }
      }
   }
}

namespace GeneXus.Data
{
   public interface IGxDataStore
   {
      SmartCacheProvider SmartCacheProvider { get; }
   }

   public class SmartCacheProvider
   {
      public void SetUpdated( string table )
      {
         // This stand-in keeps no query cache, so no cached read of the table is left to drop.
      }
   }

   public class GxDataStore : IGxDataStore
   {
      public readonly string ConnectionString ;
      private SqliteConnection connection ;
      private SqliteTransaction transaction ;

      public GxDataStore( string connectionString )
      {
         ConnectionString = connectionString;
      }

      public SmartCacheProvider SmartCacheProvider { get; } = new SmartCacheProvider();

      public SqliteCommand CreateCommand( string stmt )
      {
         if ( connection == null )
         {
            connection = new SqliteConnection( ConnectionString);
            connection.Open();
         }
         transaction ??= connection.BeginTransaction();
         SqliteCommand command = connection.CreateCommand();
         command.CommandText = stmt;
         command.Transaction = transaction;
         return command ;
      }

      public void Commit( )
      {
         transaction?.Commit();
         transaction = null;
      }

      public void Close( )
      {
         transaction?.Dispose();
         connection?.Dispose();
         transaction = null;
         connection = null;
      }
   }

   public static class DataStoreUtil
   {
      public static void LoadDataStores( GeneXus.Application.IGxContext context )
      {
         // Only the Default store is loaded, and it comes from the GX_CONNECTION_DEFAULT
         // environment variable; the GeneXus runtime reads its data stores from the application's
         // configuration.
         context.DataStores["Default"] = new GxDataStore( Environment.GetEnvironmentVariable("GX_CONNECTION_DEFAULT"));
      }
   }
}
