/*
 * Generic SQLite access for one entity type; each Repository builds its own DataContext, so
 * creating one opens a connection and creates the tables before any call.
 */
using System;
using System.Linq;

namespace CongressoApp.Data.Services
{
    public class Repository<T> where T: class, new()
    {
        private readonly DataContext Db;

        public Repository()
        {
            Db = new DataContext();
        }

        public T Get()
        {
            try
            {
                // Returns the first row of T's table, or null when the table is empty.
                return Db?.Conexao?.Table<T>()?.FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // Rethrows after logging, keeping the original stack trace.
                throw;
            }
        }

        public void Cadastrar(T obj)
        {
            Db.Conexao.Insert(obj);
        }

        public void Update(T obj)
        {
            try
            {
                // The row to change is matched by primary key.
                Db.Conexao.Update(obj);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        public void Delete(T obj)
        {
            Db.Conexao.Delete(obj);
        }

        public void DeleteAll(T obj)
        {
            Db.Conexao.DeleteAll<T>();
        }
    }
}
