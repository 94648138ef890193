using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;

namespace CashStar.DataAccess
{
	/// <summary>
	/// Interface defining the operations available for object data access against the database.
	/// </summary>
	/// <typeparam name="T">The object type</typeparam>
	public interface IDataAccess<T>
		where T : class
	{
		/// <summary>
		/// Deletes an instance of <typeparamref name="T"/> from the database.
		/// </summary>
		/// <param name="id">Identifier for the instance of <typeparamref name="T"/></param>
		void Delete(long id);
		/// <summary>
		/// Gets an instance of <typeparamref name="T"/> from the database.
		/// </summary>
		/// <param name="id">The identifier for the instance of <typeparamref name="T"/></param>
		/// <returns>An instance of <typeparamref name="T"/> or null if its not found.</returns>
		T Get(long id);
		/// <summary>
		/// Adds a new instance of <typeparamref name="T"/> to the database.
		/// </summary>
		/// <param name="newItem">The new instance of <typeparamref name="T"/></param>
		/// <returns>The <typeparamref name="T"/> with the ID assigned.</returns>
		T Insert(T newItem);
		/// <summary>
		/// Gets a collection of instances of type <typeparamref name="T"/>
		/// </summary>
		/// <returns>Instance of <see type="Collection{T}"/>.  If no instances were found then the collection is empty.</returns>
		Collection<T> List(Dictionary<string, object> filters);
		/// <summary>
		/// Updates an existing instance of type <typeparamref name="T"/>.
		/// </summary>
		/// <param name="updatedItem">An instance of <typeparamref name="T"/></param>
		/// <param name="modifiedPropertyNames">The names of the properties that have actually changed.</param>
		void Update(T updatedItem, string[] modifiedPropertyNames);
	}
}
