/*
 * Connects a SignalR HubConnection to the shared hub contracts in both directions.
 * ClientRegistration subscribes an IApiHubClient implementation to 60 named server-to-client
 * events and returns one disposable that removes them all. ServerProxy returns an IApiHub whose
 * methods each forward their arguments, in declared order, to the hub method with exactly the same
 * name as the C# method. Every proxy call goes through InvokeAsync, or StreamAsync for the one
 * streaming method, and the proxy keeps no state besides the connection. Invocations need a
 * started connection, because SignalR's InvokeAsync rejects calls on a connection that is not
 * connected; handlers can be registered before the connection starts.
 */
namespace Shared.Client.Proxies
{
    using System.Runtime.CompilerServices;
    using Microsoft.AspNetCore.SignalR.Client;
    using Shared.Interfaces;
    using Shared.Data.Entities;
    using Shared.Data.Filters;
    using Shared.Common;
    using System.Collections.Generic;
    using System;
    using Shared.Common.Network;
    using Nuget = NuGet.Versioning;
    using Shared.Common.Enums;
    using System.Threading;
    using Shared.Data.Common;
    using Shared.Data.Models;
    using NuGet.Versioning;
    using System.Threading.Tasks;

    /// <summary>
    /// Both entry points choose their behaviour by testing the closed type argument at run time
    /// rather than through generic constraints. An unsupported T therefore compiles, and fails only
    /// with an ArgumentException when the method is called.
    /// </summary>
    public static class HubConnectionExtensions
    {
        /// <summary>
        /// Subscribes provider to the server's callbacks and returns a handle whose Dispose removes
        /// every subscription made here. Keep the handle for as long as the callbacks are wanted;
        /// the subscriptions stay attached to the connection until it is disposed.
        /// </summary>
        [HubClientProxy]
        public static IDisposable ClientRegistration<T>(this HubConnection connection, T provider)
        {
            // The null check runs before the type check, so a null provider throws
            // ArgumentNullException even when T is unsupported.
            if (provider is null)
            {
                throw new ArgumentNullException(nameof(provider));
            }

            // This is exact type equality. If T is inferred from a concrete class that implements
            // the interface, it does not match and the call throws, so callers must write the type
            // argument as IApiHubClient explicitly.
            if (typeof(T) == typeof(Shared.Interfaces.IApiHubClient))
            {
                // The cast goes through object because C# cannot convert an unconstrained T
                // straight to an interface. It cannot fail here, since T is known to be that
                // interface and provider is non-null.
                return new CallbackProviderRegistration(
                    RegisterSharedInterfacesIApiHubClient(connection, (Shared.Interfaces.IApiHubClient)(object)provider)
                );
            }

            // Reached for any other T. The message holds only the type parameter's name, not a
            // list of the accepted types.
            throw new ArgumentException("T");
        }

        /// <summary>
        /// Returns a new forwarding object on every call. It holds only the connection, so several
        /// instances for the same connection behave the same and need no disposal. As in
        /// ClientRegistration, T must be exactly IApiHub; any other type argument throws
        /// ArgumentException.
        /// </summary>
        [HubServerProxy]
        public static T ServerProxy<T>(this HubConnection connection)
        {
            if (typeof(T) == typeof(Shared.Interfaces.IApiHub))
            {
                // Boxing through object lets the concrete proxy be returned as the unconstrained
                // T. The cast succeeds because GeneratedIApiHub implements IApiHub and T equals
                // IApiHub on this path.
                return (T)(object)new GeneratedIApiHub(connection);
            }

            throw new ArgumentException("T");
        }

        /// <summary>
        /// Calls connection.On once per client callback and collects the returned subscriptions, so
        /// disposing the array's elements undoes exactly these 60 registrations. Each string is the
        /// event name the server must send. The type arguments to On set how many arguments that
        /// message carries and which types they are converted to. For example, "Customers_Changed"
        /// expects three integers, which are passed on in order as created, updated and deleted
        /// counts.
        /// </summary>
        private static IDisposable[] RegisterSharedInterfacesIApiHubClient(HubConnection connection, Shared.Interfaces.IApiHubClient provider)
        {
            // Every lambda captures provider, so the connection keeps the provider reachable until
            // the registrations are disposed. On adds handlers rather than replacing them, so
            // registering the same provider twice makes each event reach it twice. Most entities
            // get Created, Updated and Deleted events. Company gets only Updated, and Document
            // gets Created and Updated but no Deleted.
            return new IDisposable[]{
                connection.On<Shared.Data.Entities.Company>("Company_Updated", (company) => provider.Company_Updated(company)),
                connection.On<Shared.Data.Entities.Customer>("Customer_Created", (customer) => provider.Customer_Created(customer)),
                connection.On<Shared.Data.Entities.Customer>("Customer_Updated", (customer) => provider.Customer_Updated(customer)),
                connection.On<System.Int32, System.Int32, System.Int32>("Customers_Changed", (createdCount, updatedCount, deletedCount) => provider.Customers_Changed(createdCount, updatedCount, deletedCount)),
                connection.On<Shared.Data.Entities.Customer>("Customer_Deleted", (customer) => provider.Customer_Deleted(customer)),
                connection.On<Shared.Data.Entities.Document>("Document_Created", (document) => provider.Document_Created(document)),
                connection.On<Shared.Data.Entities.Document>("Document_Updated", (document) => provider.Document_Updated(document)),
                connection.On<Shared.Data.Entities.Driver>("Driver_Created", (driver) => provider.Driver_Created(driver)),
                connection.On<Shared.Data.Entities.Driver>("Driver_Updated", (driver) => provider.Driver_Updated(driver)),
                connection.On<Shared.Data.Entities.Driver>("Driver_Deleted", (driver) => provider.Driver_Deleted(driver)),
                connection.On<System.Int32, System.Int32, System.Int32>("Drivers_Changed", (createdCount, updatedCount, deletedCount) => provider.Drivers_Changed(createdCount, updatedCount, deletedCount)),
                connection.On<Shared.Data.Entities.EggGrader>("EggGrader_Created", (eggGrader) => provider.EggGrader_Created(eggGrader)),
                connection.On<Shared.Data.Entities.EggGrader>("EggGrader_Updated", (eggGrader) => provider.EggGrader_Updated(eggGrader)),
                connection.On<Shared.Data.Entities.EggGrader>("EggGrader_Deleted", (eggGrader) => provider.EggGrader_Deleted(eggGrader)),
                connection.On<Shared.Data.Entities.Employee>("Employee_Created", (employee) => provider.Employee_Created(employee)),
                connection.On<Shared.Data.Entities.Employee>("Employee_Updated", (employee) => provider.Employee_Updated(employee)),
                connection.On<System.Int32, System.Int32, System.Int32>("Employees_Changed", (createdCount, updatedCount, deletedCount) => provider.Employees_Changed(createdCount, updatedCount, deletedCount)),
                connection.On<Shared.Data.Entities.Employee>("Employee_Deleted", (employee) => provider.Employee_Deleted(employee)),
                connection.On<Shared.Data.Entities.Location>("Location_Created", (location) => provider.Location_Created(location)),
                connection.On<Shared.Data.Entities.Location>("Location_Updated", (location) => provider.Location_Updated(location)),
                connection.On<Shared.Data.Entities.Location>("Location_Deleted", (location) => provider.Location_Deleted(location)),
                connection.On<Shared.Data.Entities.LocationType>("LocationType_Created", (locationType) => provider.LocationType_Created(locationType)),
                connection.On<Shared.Data.Entities.LocationType>("LocationType_Updated", (locationType) => provider.LocationType_Updated(locationType)),
                connection.On<Shared.Data.Entities.LocationType>("LocationType_Deleted", (locationType) => provider.LocationType_Deleted(locationType)),
                connection.On<Shared.Data.Entities.HandlingUnitType>("HandlingUnitType_Created", (handlingUnitType) => provider.HandlingUnitType_Created(handlingUnitType)),
                connection.On<Shared.Data.Entities.HandlingUnitType>("HandlingUnitType_Updated", (handlingUnitType) => provider.HandlingUnitType_Updated(handlingUnitType)),
                connection.On<Shared.Data.Entities.HandlingUnitType>("HandlingUnitType_Deleted", (handlingUnitType) => provider.HandlingUnitType_Deleted(handlingUnitType)),
                connection.On<Shared.Data.Entities.Product>("Product_Created", (product) => provider.Product_Created(product)),
                connection.On<Shared.Data.Entities.Product>("Product_Updated", (product) => provider.Product_Updated(product)),
                connection.On<Shared.Data.Entities.Product>("Product_Deleted", (product) => provider.Product_Deleted(product)),
                connection.On<System.Int32, System.Int32, System.Int32>("Products_Changed", (createdCount, updatedCount, deletedCount) => provider.Products_Changed(createdCount, updatedCount, deletedCount)),
                connection.On<Shared.Data.Entities.ProductHandlingUnitTypeMapping>("ProductHandlingUnitTypeMapping_Created", (productHandlingUnitTypeMapping) => provider.ProductHandlingUnitTypeMapping_Created(productHandlingUnitTypeMapping)),
                connection.On<Shared.Data.Entities.ProductHandlingUnitTypeMapping>("ProductHandlingUnitTypeMapping_Updated", (productHandlingUnitTypeMapping) => provider.ProductHandlingUnitTypeMapping_Updated(productHandlingUnitTypeMapping)),
                connection.On<Shared.Data.Entities.ProductHandlingUnitTypeMapping>("ProductHandlingUnitTypeMapping_Deleted", (productHandlingUnitTypeMapping) => provider.ProductHandlingUnitTypeMapping_Deleted(productHandlingUnitTypeMapping)),
                connection.On<Shared.Data.Entities.ReportFile>("ReportFile_Created", (reportFile) => provider.ReportFile_Created(reportFile)),
                connection.On<Shared.Data.Entities.ReportFile>("ReportFile_Updated", (reportFile) => provider.ReportFile_Updated(reportFile)),
                connection.On<Shared.Data.Entities.ReportFile>("ReportFile_Deleted", (reportFile) => provider.ReportFile_Deleted(reportFile)),
                connection.On<Shared.Data.Entities.Series>("Series_Created", (series) => provider.Series_Created(series)),
                connection.On<Shared.Data.Entities.Series>("Series_Updated", (series) => provider.Series_Updated(series)),
                connection.On<Shared.Data.Entities.Series>("Series_Deleted", (series) => provider.Series_Deleted(series)),
                connection.On<Shared.Data.Entities.Supplier>("Supplier_Created", (supplier) => provider.Supplier_Created(supplier)),
                connection.On<Shared.Data.Entities.Supplier>("Supplier_Updated", (supplier) => provider.Supplier_Updated(supplier)),
                connection.On<Shared.Data.Entities.Supplier>("Supplier_Deleted", (supplier) => provider.Supplier_Deleted(supplier)),
                connection.On<System.Int32, System.Int32, System.Int32>("Suppliers_Changed", (createdCount, updatedCount, deletedCount) => provider.Suppliers_Changed(createdCount, updatedCount, deletedCount)),
                connection.On<Shared.Data.Entities.Terminal>("Terminal_Created", (terminal) => provider.Terminal_Created(terminal)),
                connection.On<Shared.Data.Entities.Terminal>("Terminal_Updated", (terminal) => provider.Terminal_Updated(terminal)),
                connection.On<Shared.Data.Entities.Terminal>("Terminal_Deleted", (terminal) => provider.Terminal_Deleted(terminal)),
                connection.On<Shared.Data.Entities.TerminalTemplate>("TerminalTemplate_Created", (terminalTemplate) => provider.TerminalTemplate_Created(terminalTemplate)),
                connection.On<Shared.Data.Entities.TerminalTemplate>("TerminalTemplate_Updated", (terminalTemplate) => provider.TerminalTemplate_Updated(terminalTemplate)),
                connection.On<Shared.Data.Entities.TerminalTemplate>("TerminalTemplate_Deleted", (terminalTemplate) => provider.TerminalTemplate_Deleted(terminalTemplate)),
                connection.On<Shared.Data.Entities.UOM>("UOM_Created", (uom) => provider.UOM_Created(uom)),
                connection.On<Shared.Data.Entities.UOM>("UOM_Updated", (uom) => provider.UOM_Updated(uom)),
                connection.On<Shared.Data.Entities.UOM>("UOM_Deleted", (uom) => provider.UOM_Deleted(uom)),
                connection.On<Shared.Data.Entities.User>("User_Created", (user) => provider.User_Created(user)),
                connection.On<Shared.Data.Entities.User>("User_Updated", (user) => provider.User_Updated(user)),
                connection.On<Shared.Data.Entities.User>("User_Deleted", (user) => provider.User_Deleted(user)),
                connection.On<Shared.Data.Entities.Vehicle>("Vehicle_Created", (vehicle) => provider.Vehicle_Created(vehicle)),
                connection.On<Shared.Data.Entities.Vehicle>("Vehicle_Updated", (vehicle) => provider.Vehicle_Updated(vehicle)),
                connection.On<Shared.Data.Entities.Vehicle>("Vehicle_Deleted", (vehicle) => provider.Vehicle_Deleted(vehicle)),
                connection.On<System.Int32, System.Int32, System.Int32>("Vehicles_Changed", (createdCount, updatedCount, deletedCount) => provider.Vehicles_Changed(createdCount, updatedCount, deletedCount))
            };
        }

        /// <summary>
        /// Groups the subscriptions from one ClientRegistration call behind a single IDisposable,
        /// so the caller never handles the array. Disposal happens once: the array reference is
        /// dropped after the first Dispose.
        /// </summary>
        private sealed class CallbackProviderRegistration : IDisposable
        {
            /// <summary>
            /// Becomes null once Dispose has run, and starts as null if the constructor was given
            /// null. That null is what makes later Dispose calls return at once.
            /// </summary>
            private IDisposable[] registrations;

            /// <summary>
            /// Because of params, passing an existing IDisposable[] stores that same array, not a
            /// copy. ClientRegistration hands over the result of
            /// RegisterSharedInterfacesIApiHubClient this way.
            /// </summary>
            public CallbackProviderRegistration(params IDisposable[] registrations)
            {
                this.registrations = registrations;
            }

            /// <summary>
            /// Disposes every subscription even when some throw, then reports all failures
            /// together. Example: with three subscriptions where the second throws, the first and
            /// third are still disposed, registrations becomes null, and one AggregateException
            /// holding that single exception is thrown.
            /// </summary>
            public void Dispose()
            {
                // The second and later calls end here, so Dispose may be called repeatedly without
                // touching the connection again.
                if (this.registrations is null)
                {
                    return;
                }

                // Created only when a failure happens, so the usual case with no failures
                // allocates nothing.
                List<Exception> exceptions = null;
                foreach (var registration in this.registrations)
                {
                    try
                    {
                        // Failures are caught per element, so one subscription that throws cannot
                        // leave the remaining handlers attached.
                        registration.Dispose();
                    }
                    catch (Exception ex)
                    {
                        if (exceptions is null)
                        {
                            exceptions = new List<Exception>();
                        }

                        exceptions.Add(ex);
                    }
                }

                // Cleared before any throw. A Dispose that ends in an AggregateException is
                // therefore not retried on the next call, and subscriptions that failed to dispose
                // are not attempted again.
                this.registrations = null;

                if (exceptions != null)
                {
                    // AggregateException keeps every failure instead of only the first. Callers
                    // that catch only a narrower exception type will not catch this one.
                    throw new AggregateException(exceptions);
                }
            }
        }

        /// <summary>
        /// Implements IApiHub by forwarding each call over the connection. Every method returns the
        /// Task from InvokeAsync without awaiting it, so errors surface when the caller awaits. A
        /// server-side exception arrives as a HubException, and a call made while disconnected
        /// fails. No CancellationToken is passed to InvokeAsync, so apart from the streaming
        /// method, a pending call ends only when the server replies or the connection closes.
        /// </summary>
        private sealed class GeneratedIApiHub : Shared.Interfaces.IApiHub
        {
            /// <summary>
            /// The only state. Every call made through this proxy shares it, so they all use the
            /// same connection and see its state at the moment of the call.
            /// </summary>
            private readonly HubConnection connection;

            /// <summary>
            /// Stores the connection without checking it; nothing is sent until a method is called.
            /// </summary>
            internal GeneratedIApiHub(HubConnection connection)
            {
                this.connection = connection;
            }

            /// <summary>
            /// Sends no arguments. The hub protocol converts the reply to NuGet's SemanticVersion,
            /// so the server method must return something that protocol can map to that type.
            /// </summary>
            public Task<SemanticVersion> Release_GetServerVersionAsync()
            {
                return this.connection.InvokeAsync<SemanticVersion>("Release_GetServerVersionAsync");
            }

            /// <summary>
            /// Same shape as the version query, with no arguments and a SemanticVersion back. What
            /// that value means is decided by the server method of this name.
            /// </summary>
            public Task<SemanticVersion> Release_CheckForServerUpdatesAsync()
            {
                return this.connection.InvokeAsync<SemanticVersion>("Release_CheckForServerUpdatesAsync");
            }

            /// <summary>
            /// The version is the single argument and only a bool comes back, so the client learns
            /// whether the call succeeded but gets no details.
            /// </summary>
            public Task<bool> Release_ApplyServerUpdateAsync(SemanticVersion version)
            {
                return this.connection.InvokeAsync<bool>("Release_ApplyServerUpdateAsync", version);
            }

            /// <summary>
            /// Uses StreamAsync, so chunks arrive one at a time as the caller enumerates instead of
            /// in one reply. Because cancellationToken fills StreamAsync's own token parameter, it
            /// is not sent as a hub argument; cancelling it ends the stream from the client side.
            /// The invocation starts when enumeration begins, so the returned sequence does nothing
            /// until it is iterated.
            /// </summary>
            public IAsyncEnumerable<Shared.Common.Network.FileChunkResponse> Release_StreamApplicationUpdate(Shared.Common.Enums.ApplicationType applicationType, System.Threading.CancellationToken cancellationToken)
            {
                return this.connection.StreamAsync<Shared.Common.Network.FileChunkResponse>("Release_StreamApplicationUpdate", applicationType, cancellationToken);
            }

            /// <summary>
            /// The reply is read as a nullable tuple, so a null reply gives a Task whose value is
            /// null rather than a fault. The element names user and token exist only in C# and are
            /// not part of the data.
            /// </summary>
            public Task<(Shared.Data.Entities.User user, string token)?> Auth_Login(string username, string password)
            {
                return this.connection.InvokeAsync<(Shared.Data.Entities.User user, string token)?>("Auth_Login", username, password);
            }

            /// <summary>
            /// Same nullable tuple reply as Auth_Login, with the pin code as the only argument.
            /// </summary>
            public Task<(Shared.Data.Entities.User user, string token)?> Auth_LoginWithPinCode(string pinCode)
            {
                return this.connection.InvokeAsync<(Shared.Data.Entities.User user, string token)?>("Auth_LoginWithPinCode", pinCode);
            }

            /// <summary>
            /// includes is passed straight through; this proxy neither checks nor interprets it.
            /// </summary>
            public Task<List<ActivityStatus>> ActivityStatus_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<ActivityStatus>>("ActivityStatus_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends two positional arguments, id then includes, so the server method must declare
            /// them in that order.
            /// </summary>
            public Task<BOM> BOM_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<BOM>("BOM_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Only includes is sent; there are no paging or filter arguments.
            /// </summary>
            public Task<List<BOM>> BOM_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<BOM>>("BOM_GetAllAsync", includes);
            }

            /// <summary>
            /// productId is sent ahead of includes.
            /// </summary>
            public Task<List<BOM>> BOM_GetByProductIdAsync(System.Guid productId, string[] includes)
            {
                return this.connection.InvokeAsync<List<BOM>>("BOM_GetByProductIdAsync", productId, includes);
            }

            /// <summary>
            /// The reply is deserialized into a new BOM, separate from the bom argument. Use the
            /// returned object to see anything the server set or changed.
            /// </summary>
            public Task<BOM> BOM_AddAsync(BOM bom)
            {
                return this.connection.InvokeAsync<BOM>("BOM_AddAsync", bom);
            }

            /// <summary>
            /// As with BOM_AddAsync, the argument is serialized as it stands and the server's
            /// result comes back as a separate instance.
            /// </summary>
            public Task<BOM> BOM_UpdateAsync(BOM bom)
            {
                return this.connection.InvokeAsync<BOM>("BOM_UpdateAsync", bom);
            }

            /// <summary>
            /// The whole BOM is sent, not only its id, and the reply is just a bool.
            /// </summary>
            public Task<bool> BOM_DeleteAsync(BOM bom)
            {
                return this.connection.InvokeAsync<bool>("BOM_DeleteAsync", bom);
            }

            /// <summary>
            /// Takes no arguments and has no includes parameter, unlike most reads here.
            /// </summary>
            public Task<Company> Company_GetAsync()
            {
                return this.connection.InvokeAsync<Company>("Company_GetAsync");
            }

            /// <summary>
            /// Returns the company as the server sent it back; this call does not modify the object
            /// passed in.
            /// </summary>
            public Task<Company> Company_UpdateAsync(Company company)
            {
                return this.connection.InvokeAsync<Company>("Company_UpdateAsync", company);
            }

            /// <summary>
            /// Looks up by a string code rather than a Guid. The string is sent unchanged, because
            /// this proxy does no trimming or case handling.
            /// </summary>
            public Task<Country> Country_FindByIso2Async(string iso2, string[] includes)
            {
                return this.connection.InvokeAsync<Country>("Country_FindByIso2Async", iso2, includes);
            }

            /// <summary>
            /// Sends only the DateTime. With the JSON protocol, its Kind decides whether a
            /// time-zone marker is written, so pass the kind the server expects.
            /// </summary>
            public Task<List<Country>> Country_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<Country>>("Country_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Unlike the dated query, this one takes includes and no DateTime.
            /// </summary>
            public Task<List<Country>> Country_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<Country>>("Country_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends id first and includes second, the same order as the other Guid-keyed FindById
            /// calls.
            /// </summary>
            public Task<Customer> Customer_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<Customer>("Customer_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Looks up by code; the string is forwarded as given.
            /// </summary>
            public Task<Customer> Customer_FindByCodeAsync(System.String code, string[] includes)
            {
                return this.connection.InvokeAsync<Customer>("Customer_FindByCodeAsync", code, includes);
            }

            /// <summary>
            /// Looks up by VAT number, forwarded unchanged.
            /// </summary>
            public Task<Customer> Customer_FindByVatNumberAsync(System.String vatNumber, string[] includes)
            {
                return this.connection.InvokeAsync<Customer>("Customer_FindByVatNumberAsync", vatNumber, includes);
            }

            /// <summary>
            /// Sends only the timestamp, with no includes.
            /// </summary>
            public Task<List<Customer>> Customer_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<Customer>>("Customer_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Has no paging arguments, so the reply is a single list in a single message.
            /// </summary>
            public Task<List<Customer>> Customer_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<Customer>>("Customer_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends four positional arguments: page number, page size, search text and includes.
            /// The server builds the PaginatedResult that comes back.
            /// </summary>
            public Task<PaginatedResult<Customer>> Customer_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includes)
            {
                return this.connection.InvokeAsync<PaginatedResult<Customer>>("Customer_GetPaginatedAsync", pageNumber, pageSize, search, includes);
            }

            /// <summary>
            /// Differs from Customer_GetPaginatedAsync by adding orderCriteria, a list of
            /// SerializableOrderCriterion sent as the fourth argument before includes.
            /// </summary>
            public Task<PaginatedResult<Customer>> Customer_GetPaginated2Async(System.Int32 pageNumber, System.Int32 pageSize, System.String search, List<SerializableOrderCriterion> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<PaginatedResult<Customer>>("Customer_GetPaginated2Async", pageNumber, pageSize, search, orderCriteria, includes);
            }

            /// <summary>
            /// orderCriteria is serialized as a list of OrderCriterion&lt;Customer&gt;. Only what
            /// the hub protocol can serialize from those objects reaches the server.
            /// </summary>
            public Task<Customer> Customer_GetFirstAsync(List<OrderCriterion<Customer>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Customer>("Customer_GetFirstAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same arguments as Customer_GetFirstAsync; only the hub method name
            /// differs.
            /// </summary>
            public Task<Customer> Customer_GetLastAsync(List<OrderCriterion<Customer>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Customer>("Customer_GetLastAsync", orderCriteria, includes);
            }

            /// <summary>
            /// currentId goes first, then the ordering and includes, so the server method must take
            /// the Guid as its first parameter.
            /// </summary>
            public Task<Customer> Customer_GetNextAsync(System.Guid currentId, List<OrderCriterion<Customer>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Customer>("Customer_GetNextAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Mirror of Customer_GetNextAsync, with the same three arguments in the same order.
            /// </summary>
            public Task<Customer> Customer_GetPreviousAsync(System.Guid currentId, List<OrderCriterion<Customer>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Customer>("Customer_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// The customer returned is a new object built from the reply, not the argument.
            /// </summary>
            public Task<Customer> Customer_AddAsync(Customer customer)
            {
                return this.connection.InvokeAsync<Customer>("Customer_AddAsync", customer);
            }

            /// <summary>
            /// Sends the full customer and returns the server's copy.
            /// </summary>
            public Task<Customer> Customer_UpdateAsync(Customer customer)
            {
                return this.connection.InvokeAsync<Customer>("Customer_UpdateAsync", customer);
            }

            /// <summary>
            /// Returns only a bool; the customer passed in is not changed by this call.
            /// </summary>
            public Task<bool> Customer_DeleteAsync(Customer customer)
            {
                return this.connection.InvokeAsync<bool>("Customer_DeleteAsync", customer);
            }

            /// <summary>
            /// Sends the whole list as one argument in a single message. The element names
            /// createdCount and updatedCount in the reply type exist only in C#.
            /// </summary>
            public Task<(int createdCount, int updatedCount)> Customer_SaveManyAsync(List<Customer> customers)
            {
                return this.connection.InvokeAsync<(int createdCount, int updatedCount)>("Customer_SaveManyAsync", customers);
            }

            /// <summary>
            /// ids is an IEnumerable, so a deferred query is enumerated by the serializer when the
            /// call is sent, not by this method.
            /// </summary>
            public Task<List<Document>> Document_GetByIdsAsync(IEnumerable<System.Guid> ids, string[] includes)
            {
                return this.connection.InvokeAsync<List<Document>>("Document_GetByIdsAsync", ids, includes);
            }

            /// <summary>
            /// Takes a single document id but returns a list rather than one document.
            /// </summary>
            public Task<List<Document>> Document_GetDocumentWithRelatedList(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<List<Document>>("Document_GetDocumentWithRelatedList", id, includes);
            }

            /// <summary>
            /// Selects by document type id only; includes is the second argument.
            /// </summary>
            public Task<List<Document>> Document_GetAllOfType(System.Guid documentTypeId, string[] includes)
            {
                return this.connection.InvokeAsync<List<Document>>("Document_GetAllOfType", documentTypeId, includes);
            }

            /// <summary>
            /// Adds a DateTime between the type id and includes; its Kind and time of day are sent
            /// as they are.
            /// </summary>
            public Task<List<Document>> Document_GetAllOfTypeAndDate(System.Guid documentTypeId, System.DateTime date, string[] includes)
            {
                return this.connection.InvokeAsync<List<Document>>("Document_GetAllOfTypeAndDate", documentTypeId, date, includes);
            }

            /// <summary>
            /// Sends four arguments in order: type id, date, location id and includes.
            /// </summary>
            public Task<List<Document>> Document_GetAllOfTypeDateAndDestinationLocation(System.Guid documentTypeId, System.DateTime date, System.Guid locationId, string[] includes)
            {
                return this.connection.InvokeAsync<List<Document>>("Document_GetAllOfTypeDateAndDestinationLocation", documentTypeId, date, locationId, includes);
            }

            /// <summary>
            /// seriesId and supplierId are nullable and are sent as explicit nulls when absent, so
            /// the server always receives four arguments.
            /// </summary>
            public Task<List<Document>> Document_GetAllOfTypeSeriesAndSupplier(System.Guid documentTypeId, System.Guid? seriesId, System.Guid? supplierId, string[] includes)
            {
                return this.connection.InvokeAsync<List<Document>>("Document_GetAllOfTypeSeriesAndSupplier", documentTypeId, seriesId, supplierId, includes);
            }

            /// <summary>
            /// Same shape as the supplier variant, with customerId as the third argument.
            /// </summary>
            public Task<List<Document>> Document_GetAllOfTypeSeriesAndCustomer(System.Guid documentTypeId, System.Guid? seriesId, System.Guid? customerId, string[] includes)
            {
                return this.connection.InvokeAsync<List<Document>>("Document_GetAllOfTypeSeriesAndCustomer", documentTypeId, seriesId, customerId, includes);
            }

            /// <summary>
            /// Sends the list in one message and receives a list back; the returned documents are
            /// new instances, not the ones sent.
            /// </summary>
            public Task<List<Document>> Document_SyncManyAsync(List<Document> documents)
            {
                return this.connection.InvokeAsync<List<Document>>("Document_SyncManyAsync", documents);
            }

            /// <summary>
            /// Both ids may be null and are still sent. A null reply becomes a DateTime? without a
            /// value.
            /// </summary>
            public Task<System.DateTime?> Document_GetLastDateAsync(System.Guid? documentTypeId, System.Guid? seriesId)
            {
                return this.connection.InvokeAsync<System.DateTime?>("Document_GetLastDateAsync", documentTypeId, seriesId);
            }

            /// <summary>
            /// Sends only seriesId, which may be null; the reply can be null in the same way.
            /// </summary>
            public Task<System.DateTime?> Document_GetLastUpdatedAtAsync(System.Guid? seriesId)
            {
                return this.connection.InvokeAsync<System.DateTime?>("Document_GetLastUpdatedAtAsync", seriesId);
            }

            /// <summary>
            /// The parameter is named documentId, but arguments are positional, so the name has no
            /// effect on what the server receives.
            /// </summary>
            public Task<Document> Document_FindByIdAsync(System.Guid documentId, string[] includes)
            {
                return this.connection.InvokeAsync<Document>("Document_FindByIdAsync", documentId, includes);
            }

            /// <summary>
            /// Looks up by barcode string, forwarded unchanged.
            /// </summary>
            public Task<Document> Document_FindByBarcodeAsync(System.String barcode, string[] includes)
            {
                return this.connection.InvokeAsync<Document>("Document_FindByBarcodeAsync", barcode, includes);
            }

            /// <summary>
            /// Takes the id of a related document and returns a single Document.
            /// </summary>
            public Task<Document> Document_FindByRelatedDocumentIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<Document>("Document_FindByRelatedDocumentIdAsync", id, includes);
            }

            /// <summary>
            /// Takes the same four paging arguments as the other GetPaginated calls.
            /// </summary>
            public Task<PaginatedResult<Document>> Document_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includes)
            {
                return this.connection.InvokeAsync<PaginatedResult<Document>>("Document_GetPaginatedAsync", pageNumber, pageSize, search, includes);
            }

            /// <summary>
            /// The nullable type and series ids come first, before the paging arguments. The last
            /// parameter is named includeProperties but fills the same position that includes fills
            /// elsewhere.
            /// </summary>
            public Task<PaginatedResult<Document>> Document_GetPaginatedOfTypeAndSeriesAsync(System.Guid? documentTypeId, System.Guid? seriesId, System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includeProperties)
            {
                return this.connection.InvokeAsync<PaginatedResult<Document>>("Document_GetPaginatedOfTypeAndSeriesAsync", documentTypeId, seriesId, pageNumber, pageSize, search, includeProperties);
            }

            /// <summary>
            /// Unlike the other GetFirst calls, this one scopes documents by non-nullable type and
            /// series ids, which are sent before the ordering.
            /// </summary>
            public Task<Document> Document_GetFirstAsync(System.Guid documentTypeId, System.Guid seriesId, List<OrderCriterion<Document>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Document>("Document_GetFirstAsync", documentTypeId, seriesId, orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same four arguments as Document_GetFirstAsync.
            /// </summary>
            public Task<Document> Document_GetLastAsync(System.Guid documentTypeId, System.Guid seriesId, List<OrderCriterion<Document>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Document>("Document_GetLastAsync", documentTypeId, seriesId, orderCriteria, includes);
            }

            /// <summary>
            /// Sends five arguments: type id, series id, current id, ordering and includes. The
            /// current id is third here, not first as in the other GetNext calls.
            /// </summary>
            public Task<Document> Document_GetNextAsync(System.Guid documentTypeId, System.Guid seriesId, System.Guid currentId, List<OrderCriterion<Document>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Document>("Document_GetNextAsync", documentTypeId, seriesId, currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same five arguments, in the same order, as Document_GetNextAsync.
            /// </summary>
            public Task<Document> Document_GetPreviousAsync(System.Guid documentTypeId, System.Guid seriesId, System.Guid currentId, List<OrderCriterion<Document>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Document>("Document_GetPreviousAsync", documentTypeId, seriesId, currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Returns the saved document from the reply as a new instance.
            /// </summary>
            public Task<Document> Document_AddAsync(Document document)
            {
                return this.connection.InvokeAsync<Document>("Document_AddAsync", document);
            }

            /// <summary>
            /// Sends the whole document; the returned copy carries the server's result.
            /// </summary>
            public Task<Document> Document_UpdateAsync(Document document)
            {
                return this.connection.InvokeAsync<Document>("Document_UpdateAsync", document);
            }

            /// <summary>
            /// Sends only the id and a status code string, not the document, and returns the
            /// document from the reply.
            /// </summary>
            public Task<Document> Document_SetDocumentStatusAsync(System.Guid documentId, System.String documentStatusCode)
            {
                return this.connection.InvokeAsync<Document>("Document_SetDocumentStatusAsync", documentId, documentStatusCode);
            }

            /// <summary>
            /// Each Document_Save*Async call sends the same single Document argument and differs
            /// only in the hub method name. That name decides which server method handles the save.
            /// </summary>
            public Task<Document> Document_SaveECAsync(Document document)
            {
                return this.connection.InvokeAsync<Document>("Document_SaveECAsync", document);
            }

            /// <summary>
            /// Same argument and reply as Document_SaveECAsync; only the target hub method differs.
            /// </summary>
            public Task<Document> Document_SaveRMAsync(Document document)
            {
                return this.connection.InvokeAsync<Document>("Document_SaveRMAsync", document);
            }

            /// <summary>
            /// Same single-document call; only the hub method name sets it apart from the other
            /// Save calls.
            /// </summary>
            public Task<Document> Document_SaveGRAsync(Document document)
            {
                return this.connection.InvokeAsync<Document>("Document_SaveGRAsync", document);
            }

            /// <summary>
            /// Same single-document call, routed to its own hub method name.
            /// </summary>
            public Task<Document> Document_SaveGTAsync(Document document)
            {
                return this.connection.InvokeAsync<Document>("Document_SaveGTAsync", document);
            }

            /// <summary>
            /// Same single-document call; the returned document is the server's copy, not the
            /// argument.
            /// </summary>
            public Task<Document> Document_SaveRFAsync(Document document)
            {
                return this.connection.InvokeAsync<Document>("Document_SaveRFAsync", document);
            }

            /// <summary>
            /// Same single-document call as the other Save methods.
            /// </summary>
            public Task<Document> Document_SaveEXAsync(Document document)
            {
                return this.connection.InvokeAsync<Document>("Document_SaveEXAsync", document);
            }

            /// <summary>
            /// Same single-document call as the other Save methods.
            /// </summary>
            public Task<Document> Document_SaveMSAsync(Document document)
            {
                return this.connection.InvokeAsync<Document>("Document_SaveMSAsync", document);
            }

            /// <summary>
            /// Same single-document call as the other Save methods.
            /// </summary>
            public Task<Document> Document_SaveOPAsync(Document document)
            {
                return this.connection.InvokeAsync<Document>("Document_SaveOPAsync", document);
            }

            /// <summary>
            /// Sends only the id and receives a full Document in reply.
            /// </summary>
            public Task<Document> Document_ConvertGTtoRM(System.Guid documentId)
            {
                return this.connection.InvokeAsync<Document>("Document_ConvertGTtoRM", documentId);
            }

            /// <summary>
            /// Sends documentId first and includes second.
            /// </summary>
            public Task<List<DocumentLine>> DocumentLine_GetByDocumentIdAsync(System.Guid documentId, string[] includes)
            {
                return this.connection.InvokeAsync<List<DocumentLine>>("DocumentLine_GetByDocumentIdAsync", documentId, includes);
            }

            /// <summary>
            /// Returns the line from the reply as a new instance.
            /// </summary>
            public Task<DocumentLine> DocumentLine_AddAsync(DocumentLine documentLine)
            {
                return this.connection.InvokeAsync<DocumentLine>("DocumentLine_AddAsync", documentLine);
            }

            /// <summary>
            /// Same as DocumentLine_AddAsync apart from the hub method name. This proxy has no
            /// delete call for lines.
            /// </summary>
            public Task<DocumentLine> DocumentLine_UpdateAsync(DocumentLine documentLine)
            {
                return this.connection.InvokeAsync<DocumentLine>("DocumentLine_UpdateAsync", documentLine);
            }

            /// <summary>
            /// Keyed by a document line id; returns a list.
            /// </summary>
            public Task<List<DocumentLineAllocation>> DocumentLineAllocation_GetByDocumentLineIdAsync(System.Guid documentLineId, string[] includes)
            {
                return this.connection.InvokeAsync<List<DocumentLineAllocation>>("DocumentLineAllocation_GetByDocumentLineIdAsync", documentLineId, includes);
            }

            /// <summary>
            /// A lookup read that takes only includes.
            /// </summary>
            public Task<List<DocumentType>> DocumentType_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<DocumentType>>("DocumentType_GetAllAsync", includes);
            }

            /// <summary>
            /// The dated variant, which takes no includes.
            /// </summary>
            public Task<List<DocumentType>> DocumentType_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<DocumentType>>("DocumentType_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Looks up a status by its string code.
            /// </summary>
            public Task<DocumentStatus> DocumentStatus_FindByCodeAsync(System.String code, string[] includes)
            {
                return this.connection.InvokeAsync<DocumentStatus>("DocumentStatus_FindByCodeAsync", code, includes);
            }

            /// <summary>
            /// Takes only includes and returns every status the server sends.
            /// </summary>
            public Task<List<DocumentStatus>> DocumentStatus_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<DocumentStatus>>("DocumentStatus_GetAllAsync", includes);
            }

            /// <summary>
            /// The dated variant; only the timestamp is sent.
            /// </summary>
            public Task<List<DocumentStatus>> DocumentStatus_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<DocumentStatus>>("DocumentStatus_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends id then includes and returns one mapping.
            /// </summary>
            public Task<DocumentTypeDocumentStatusMapping> DocumentTypeDocumentStatusMapping_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<DocumentTypeDocumentStatusMapping>("DocumentTypeDocumentStatusMapping_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Takes only includes and returns a list of mappings.
            /// </summary>
            public Task<List<DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<DocumentTypeDocumentStatusMapping>>("DocumentTypeDocumentStatusMapping_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends the document type id ahead of includes.
            /// </summary>
            public Task<List<DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetByDocumentTypeIdAsync(System.Guid documentTypeId, string[] includes)
            {
                return this.connection.InvokeAsync<List<DocumentTypeDocumentStatusMapping>>("DocumentTypeDocumentStatusMapping_GetByDocumentTypeIdAsync", documentTypeId, includes);
            }

            /// <summary>
            /// The dated variant; only the timestamp is sent.
            /// </summary>
            public Task<List<DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<DocumentTypeDocumentStatusMapping>>("DocumentTypeDocumentStatusMapping_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<Driver> Driver_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<Driver>("Driver_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Takes only includes and has no paging.
            /// </summary>
            public Task<List<Driver>> Driver_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<Driver>>("Driver_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<Driver>> Driver_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<Driver>>("Driver_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends the four paging arguments, with the last one named includeProperties but in
            /// the includes position.
            /// </summary>
            public Task<PaginatedResult<Driver>> Driver_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includeProperties)
            {
                return this.connection.InvokeAsync<PaginatedResult<Driver>>("Driver_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);
            }

            /// <summary>
            /// Sends the ordering list ahead of includes.
            /// </summary>
            public Task<Driver> Driver_GetFirstAsync(List<OrderCriterion<Driver>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Driver>("Driver_GetFirstAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same two arguments as Driver_GetFirstAsync.
            /// </summary>
            public Task<Driver> Driver_GetLastAsync(List<OrderCriterion<Driver>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Driver>("Driver_GetLastAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Sends currentId first, then the ordering, then includes.
            /// </summary>
            public Task<Driver> Driver_GetNextAsync(System.Guid currentId, List<OrderCriterion<Driver>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Driver>("Driver_GetNextAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Same three arguments as Driver_GetNextAsync.
            /// </summary>
            public Task<Driver> Driver_GetPreviousAsync(System.Guid currentId, List<OrderCriterion<Driver>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Driver>("Driver_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// The returned driver is a new object from the reply.
            /// </summary>
            public Task<Driver> Driver_AddAsync(Driver driver)
            {
                return this.connection.InvokeAsync<Driver>("Driver_AddAsync", driver);
            }

            /// <summary>
            /// Sends the full driver and returns the server's copy.
            /// </summary>
            public Task<Driver> Driver_UpdateAsync(Driver driver)
            {
                return this.connection.InvokeAsync<Driver>("Driver_UpdateAsync", driver);
            }

            /// <summary>
            /// Sends the whole driver and receives only a bool.
            /// </summary>
            public Task<bool> Driver_DeleteAsync(Driver driver)
            {
                return this.connection.InvokeAsync<bool>("Driver_DeleteAsync", driver);
            }

            /// <summary>
            /// Sends the list as one argument; the tuple element names are not transmitted.
            /// </summary>
            public Task<(int createdCount, int updatedCount)> Driver_SaveManyAsync(List<Driver> drivers)
            {
                return this.connection.InvokeAsync<(int createdCount, int updatedCount)>("Driver_SaveManyAsync", drivers);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<EggGraderType>> EggGraderType_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<EggGraderType>>("EggGraderType_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<EggGraderType>> EggGraderType_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<EggGraderType>>("EggGraderType_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<EggGraderType> EggGraderType_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<EggGraderType>("EggGraderType_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<EggGraderProductionSystemMapping>>("EggGraderProductionSystemMapping_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<EggGraderProductionSystemMapping>>("EggGraderProductionSystemMapping_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends id then includes and returns one mapping.
            /// </summary>
            public Task<EggGraderProductionSystemMapping> EggGraderProductionSystemMapping_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<EggGraderProductionSystemMapping>("EggGraderProductionSystemMapping_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// The parameter is named id, but it is sent first, before includes, to the method
            /// keyed by egg grader.
            /// </summary>
            public Task<List<EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetByEggGraderIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<List<EggGraderProductionSystemMapping>>("EggGraderProductionSystemMapping_GetByEggGraderIdAsync", id, includes);
            }

            /// <summary>
            /// The returned mapping is a new object from the reply.
            /// </summary>
            public Task<EggGraderProductionSystemMapping> EggGraderProductionSystemMapping_AddAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
            {
                return this.connection.InvokeAsync<EggGraderProductionSystemMapping>("EggGraderProductionSystemMapping_AddAsync", eggGraderProductionSystemMapping);
            }

            /// <summary>
            /// Sends the full mapping and returns the server's copy.
            /// </summary>
            public Task<EggGraderProductionSystemMapping> EggGraderProductionSystemMapping_UpdateAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
            {
                return this.connection.InvokeAsync<EggGraderProductionSystemMapping>("EggGraderProductionSystemMapping_UpdateAsync", eggGraderProductionSystemMapping);
            }

            /// <summary>
            /// Sends the whole mapping and receives only a bool.
            /// </summary>
            public Task<bool> EggGraderProductionSystemMapping_DeleteAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
            {
                return this.connection.InvokeAsync<bool>("EggGraderProductionSystemMapping_DeleteAsync", eggGraderProductionSystemMapping);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<EggGrader>> EggGrader_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<EggGrader>>("EggGrader_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<EggGrader>> EggGrader_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<EggGrader>>("EggGrader_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends the four paging arguments in the usual order.
            /// </summary>
            public Task<PaginatedResult<EggGrader>> EggGrader_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includeProperties)
            {
                return this.connection.InvokeAsync<PaginatedResult<EggGrader>>("EggGrader_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<EggGrader> EggGrader_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<EggGrader>("EggGrader_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// The returned grader is a new object from the reply.
            /// </summary>
            public Task<EggGrader> EggGrader_AddAsync(EggGrader eggGrader)
            {
                return this.connection.InvokeAsync<EggGrader>("EggGrader_AddAsync", eggGrader);
            }

            /// <summary>
            /// Sends the full grader and returns the server's copy.
            /// </summary>
            public Task<EggGrader> EggGrader_UpdateAsync(EggGrader eggGrader)
            {
                return this.connection.InvokeAsync<EggGrader>("EggGrader_UpdateAsync", eggGrader);
            }

            /// <summary>
            /// Sends the whole grader and receives only a bool.
            /// </summary>
            public Task<bool> EggGrader_DeleteAsync(EggGrader eggGrader)
            {
                return this.connection.InvokeAsync<bool>("EggGrader_DeleteAsync", eggGrader);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<EggGrade>> EggGrade_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<EggGrade>>("EggGrade_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<EggGrade>> EggGrade_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<EggGrade>>("EggGrade_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<EggProductionSystem>> EggProductionSystem_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<EggProductionSystem>>("EggProductionSystem_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<EggProductionSystem>> EggProductionSystem_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<EggProductionSystem>>("EggProductionSystem_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<EggSize>> EggSize_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<EggSize>>("EggSize_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<EggSize>> EggSize_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<EggSize>>("EggSize_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<Employee> Employee_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<Employee>("Employee_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Looks up by code, forwarded unchanged.
            /// </summary>
            public Task<Employee> Employee_FindByCodeAsync(string code, string[] includes)
            {
                return this.connection.InvokeAsync<Employee>("Employee_FindByCodeAsync", code, includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<Employee>> Employee_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<Employee>>("Employee_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Takes only includes and has no paging.
            /// </summary>
            public Task<List<Employee>> Employee_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<Employee>>("Employee_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends the four paging arguments in the usual order.
            /// </summary>
            public Task<PaginatedResult<Employee>> Employee_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includes)
            {
                return this.connection.InvokeAsync<PaginatedResult<Employee>>("Employee_GetPaginatedAsync", pageNumber, pageSize, search, includes);
            }

            /// <summary>
            /// Sends the ordering list ahead of includes.
            /// </summary>
            public Task<Employee> Employee_GetFirstAsync(List<OrderCriterion<Employee>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Employee>("Employee_GetFirstAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same two arguments as Employee_GetFirstAsync.
            /// </summary>
            public Task<Employee> Employee_GetLastAsync(List<OrderCriterion<Employee>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Employee>("Employee_GetLastAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Sends currentId first, then the ordering, then includes.
            /// </summary>
            public Task<Employee> Employee_GetNextAsync(System.Guid currentId, List<OrderCriterion<Employee>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Employee>("Employee_GetNextAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Same three arguments as Employee_GetNextAsync.
            /// </summary>
            public Task<Employee> Employee_GetPreviousAsync(System.Guid currentId, List<OrderCriterion<Employee>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Employee>("Employee_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// The returned employee is a new object from the reply.
            /// </summary>
            public Task<Employee> Employee_AddAsync(Employee employee)
            {
                return this.connection.InvokeAsync<Employee>("Employee_AddAsync", employee);
            }

            /// <summary>
            /// Sends the full employee and returns the server's copy.
            /// </summary>
            public Task<Employee> Employee_UpdateAsync(Employee employee)
            {
                return this.connection.InvokeAsync<Employee>("Employee_UpdateAsync", employee);
            }

            /// <summary>
            /// Sends the whole employee and receives only a bool.
            /// </summary>
            public Task<bool> Employee_DeleteAsync(Employee employee)
            {
                return this.connection.InvokeAsync<bool>("Employee_DeleteAsync", employee);
            }

            /// <summary>
            /// Sends the list as one argument; the tuple element names are not transmitted.
            /// </summary>
            public Task<(int createdCount, int updatedCount)> Employee_SaveManyAsync(List<Employee> employees)
            {
                return this.connection.InvokeAsync<(int createdCount, int updatedCount)>("Employee_SaveManyAsync", employees);
            }

            /// <summary>
            /// The HandlingUnitFilter is sent before includes; only its serialized properties reach
            /// the server.
            /// </summary>
            public Task<List<HandlingUnit>> HandlingUnit_GetAllAsync(HandlingUnitFilter filter, string[] includes)
            {
                return this.connection.InvokeAsync<List<HandlingUnit>>("HandlingUnit_GetAllAsync", filter, includes);
            }

            /// <summary>
            /// Sends three arguments: timestamp, filter and includes. This is one of two dated
            /// queries here that accept includes.
            /// </summary>
            public Task<List<HandlingUnit>> HandlingUnit_GetUpdatedSinceAsync(System.DateTime dateTime, HandlingUnitFilter filter, string[] includes)
            {
                return this.connection.InvokeAsync<List<HandlingUnit>>("HandlingUnit_GetUpdatedSinceAsync", dateTime, filter, includes);
            }

            /// <summary>
            /// ids is an IEnumerable, so a deferred query is enumerated by the serializer, not by
            /// this method.
            /// </summary>
            public Task<List<HandlingUnit>> HandlingUnit_GetByIdsAsync(IEnumerable<System.Guid> ids, string[] includes)
            {
                return this.connection.InvokeAsync<List<HandlingUnit>>("HandlingUnit_GetByIdsAsync", ids, includes);
            }

            /// <summary>
            /// Sends the list in one message and receives a list of new instances back.
            /// </summary>
            public Task<List<HandlingUnit>> HandlingUnit_SyncManyAsync(List<HandlingUnit> handlingUnits)
            {
                return this.connection.InvokeAsync<List<HandlingUnit>>("HandlingUnit_SyncManyAsync", handlingUnits);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<HandlingUnitType>> HandlingUnitType_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<HandlingUnitType>>("HandlingUnitType_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<HandlingUnitType> HandlingUnitType_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<HandlingUnitType>("HandlingUnitType_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<HandlingUnitType>> HandlingUnitType_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<HandlingUnitType>>("HandlingUnitType_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends the four paging arguments in the usual order.
            /// </summary>
            public Task<PaginatedResult<HandlingUnitType>> HandlingUnitType_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includes)
            {
                return this.connection.InvokeAsync<PaginatedResult<HandlingUnitType>>("HandlingUnitType_GetPaginatedAsync", pageNumber, pageSize, search, includes);
            }

            /// <summary>
            /// Sends the ordering list ahead of includes.
            /// </summary>
            public Task<HandlingUnitType> HandlingUnitType_GetFirstAsync(List<OrderCriterion<HandlingUnitType>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<HandlingUnitType>("HandlingUnitType_GetFirstAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same two arguments as HandlingUnitType_GetFirstAsync.
            /// </summary>
            public Task<HandlingUnitType> HandlingUnitType_GetLastAsync(List<OrderCriterion<HandlingUnitType>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<HandlingUnitType>("HandlingUnitType_GetLastAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Sends currentId first, then the ordering, then includes.
            /// </summary>
            public Task<HandlingUnitType> HandlingUnitType_GetNextAsync(System.Guid currentId, List<OrderCriterion<HandlingUnitType>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<HandlingUnitType>("HandlingUnitType_GetNextAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Same three arguments as HandlingUnitType_GetNextAsync.
            /// </summary>
            public Task<HandlingUnitType> HandlingUnitType_GetPreviousAsync(System.Guid currentId, List<OrderCriterion<HandlingUnitType>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<HandlingUnitType>("HandlingUnitType_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// The returned type is a new object from the reply.
            /// </summary>
            public Task<HandlingUnitType> HandlingUnitType_AddAsync(HandlingUnitType handlingUnitType)
            {
                return this.connection.InvokeAsync<HandlingUnitType>("HandlingUnitType_AddAsync", handlingUnitType);
            }

            /// <summary>
            /// Sends the full object and returns the server's copy.
            /// </summary>
            public Task<HandlingUnitType> HandlingUnitType_UpdateAsync(HandlingUnitType handlingUnitType)
            {
                return this.connection.InvokeAsync<HandlingUnitType>("HandlingUnitType_UpdateAsync", handlingUnitType);
            }

            /// <summary>
            /// Sends the whole object and receives only a bool.
            /// </summary>
            public Task<bool> HandlingUnitType_DeleteAsync(HandlingUnitType handlingUnitType)
            {
                return this.connection.InvokeAsync<bool>("HandlingUnitType_DeleteAsync", handlingUnitType);
            }

            /// <summary>
            /// The InventoryFilter is the only argument; none of the inventory calls take includes
            /// except the handling-unit query.
            /// </summary>
            public Task<List<StockLevel>> Inventory_GetStockLevelsAsync(InventoryFilter filter)
            {
                return this.connection.InvokeAsync<List<StockLevel>>("Inventory_GetStockLevelsAsync", filter);
            }

            /// <summary>
            /// Sends the location id then includes, and returns handling units rather than stock
            /// levels.
            /// </summary>
            public Task<List<HandlingUnit>> Inventory_GetHandlingUnitsInLocationAsync(System.Guid locationId, string[] includes)
            {
                return this.connection.InvokeAsync<List<HandlingUnit>>("Inventory_GetHandlingUnitsInLocationAsync", locationId, includes);
            }

            /// <summary>
            /// productId comes before the filter, which is a StockHistoryFilter, a different type
            /// from the InventoryFilter used for stock levels.
            /// </summary>
            public Task<List<StockMovement>> Inventory_GetStockHistoryAsync(System.Guid productId, StockHistoryFilter filter)
            {
                return this.connection.InvokeAsync<List<StockMovement>>("Inventory_GetStockHistoryAsync", productId, filter);
            }

            /// <summary>
            /// Sends a single Guid argument and receives a single StockBalance.
            /// </summary>
            public Task<StockBalance> Inventory_GetStockBalanceAsync(System.Guid productId)
            {
                return this.connection.InvokeAsync<StockBalance>("Inventory_GetStockBalanceAsync", productId);
            }

            /// <summary>
            /// The reply dictionary is keyed by Guid. With the JSON protocol, those keys travel as
            /// strings and are parsed back into Guids on arrival.
            /// </summary>
            public Task<Dictionary<System.Guid, double>> Inventory_GetCurrentStockForProductsAsync(List<System.Guid> productIds)
            {
                return this.connection.InvokeAsync<Dictionary<System.Guid, double>>("Inventory_GetCurrentStockForProductsAsync", productIds);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<Location> Location_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<Location>("Location_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<Location>> Location_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<Location>>("Location_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Takes only includes and has no paging.
            /// </summary>
            public Task<List<Location>> Location_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<Location>>("Location_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends the four paging arguments, with the last one named includeProperties.
            /// </summary>
            public Task<PaginatedResult<Location>> Location_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includeProperties)
            {
                return this.connection.InvokeAsync<PaginatedResult<Location>>("Location_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);
            }

            /// <summary>
            /// Sends the ordering list ahead of includes.
            /// </summary>
            public Task<Location> Location_GetFirstAsync(List<OrderCriterion<Location>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Location>("Location_GetFirstAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same two arguments as Location_GetFirstAsync.
            /// </summary>
            public Task<Location> Location_GetLastAsync(List<OrderCriterion<Location>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Location>("Location_GetLastAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Sends currentId first, then the ordering, then includes.
            /// </summary>
            public Task<Location> Location_GetNextAsync(System.Guid currentId, List<OrderCriterion<Location>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Location>("Location_GetNextAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Same three arguments as Location_GetNextAsync.
            /// </summary>
            public Task<Location> Location_GetPreviousAsync(System.Guid currentId, List<OrderCriterion<Location>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Location>("Location_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// The returned location is a new object from the reply.
            /// </summary>
            public Task<Location> Location_AddAsync(Location location)
            {
                return this.connection.InvokeAsync<Location>("Location_AddAsync", location);
            }

            /// <summary>
            /// Sends the full location and returns the server's copy.
            /// </summary>
            public Task<Location> Location_UpdateAsync(Location location)
            {
                return this.connection.InvokeAsync<Location>("Location_UpdateAsync", location);
            }

            /// <summary>
            /// Sends the whole location and receives only a bool.
            /// </summary>
            public Task<bool> Location_DeleteAsync(Location location)
            {
                return this.connection.InvokeAsync<bool>("Location_DeleteAsync", location);
            }

            /// <summary>
            /// Takes only includes; any selection is done by the server method of this name.
            /// </summary>
            public Task<List<Location>> Location_GetWithEggProductionAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<Location>>("Location_GetWithEggProductionAsync", includes);
            }

            /// <summary>
            /// Sends buildingId ahead of includes.
            /// </summary>
            public Task<List<Location>> Location_GetWithEggProductionInBuildingAsync(System.Guid buildingId, string[] includes)
            {
                return this.connection.InvokeAsync<List<Location>>("Location_GetWithEggProductionInBuildingAsync", buildingId, includes);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<Location>> Location_GetWithStockAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<Location>>("Location_GetWithStockAsync", includes);
            }

            /// <summary>
            /// Sends buildingId ahead of includes.
            /// </summary>
            public Task<List<Location>> Location_GetWithStockInBuildingAsync(System.Guid buildingId, string[] includes)
            {
                return this.connection.InvokeAsync<List<Location>>("Location_GetWithStockInBuildingAsync", buildingId, includes);
            }

            /// <summary>
            /// Takes the same arguments as the in-building variant; only the hub method name
            /// differs.
            /// </summary>
            public Task<List<Location>> Location_GetWithStockNotInBuildingAsync(System.Guid buildingId, string[] includes)
            {
                return this.connection.InvokeAsync<List<Location>>("Location_GetWithStockNotInBuildingAsync", buildingId, includes);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<LocationType> LocationType_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<LocationType>("LocationType_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<LocationType>> LocationType_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<LocationType>>("LocationType_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<LocationType>> LocationType_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<LocationType>>("LocationType_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<Lot> Lot_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<Lot>("Lot_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// ids is an IEnumerable, so a deferred query is enumerated by the serializer, not by
            /// this method.
            /// </summary>
            public Task<List<Lot>> Lot_GetByIdsAsync(IEnumerable<System.Guid> ids, string[] includes)
            {
                return this.connection.InvokeAsync<List<Lot>>("Lot_GetByIdsAsync", ids, includes);
            }

            /// <summary>
            /// The LotFilter is sent before includes.
            /// </summary>
            public Task<List<Lot>> Lot_GetAllAsync(LotFilter filter, string[] includes)
            {
                return this.connection.InvokeAsync<List<Lot>>("Lot_GetAllAsync", filter, includes);
            }

            /// <summary>
            /// Sends timestamp, filter and includes; this is the second dated query that accepts
            /// includes.
            /// </summary>
            public Task<List<Lot>> Lot_GetUpdatedSinceAsync(System.DateTime dateTime, LotFilter filter, string[] includes)
            {
                return this.connection.InvokeAsync<List<Lot>>("Lot_GetUpdatedSinceAsync", dateTime, filter, includes);
            }

            /// <summary>
            /// Sends the four paging arguments in the usual order.
            /// </summary>
            public Task<PaginatedResult<Lot>> Lot_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includes)
            {
                return this.connection.InvokeAsync<PaginatedResult<Lot>>("Lot_GetPaginatedAsync", pageNumber, pageSize, search, includes);
            }

            /// <summary>
            /// Sends the list in one message and receives a list of new instances back.
            /// </summary>
            public Task<List<Lot>> Lot_SyncManyAsync(List<Lot> lots)
            {
                return this.connection.InvokeAsync<List<Lot>>("Lot_SyncManyAsync", lots);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<LotType> LotType_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<LotType>("LotType_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<LotType>> LotType_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<LotType>>("LotType_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<LotType>> LotType_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<LotType>>("LotType_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<Product> Product_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<Product>("Product_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Sends three arguments in order: supplierId, the reference string and includes.
            /// </summary>
            public Task<Product> Product_FindBySupplierReferenceAsync(System.Guid supplierId, System.String reference, string[] includes)
            {
                return this.connection.InvokeAsync<Product>("Product_FindBySupplierReferenceAsync", supplierId, reference, includes);
            }

            /// <summary>
            /// Same order as the supplier-reference lookup, with the GTIN string in second place.
            /// </summary>
            public Task<Product> Product_FindBySupplierGTINAsync(System.Guid supplierId, System.String gtin, string[] includes)
            {
                return this.connection.InvokeAsync<Product>("Product_FindBySupplierGTINAsync", supplierId, gtin, includes);
            }

            /// <summary>
            /// Looks up by reference alone, without a supplier id.
            /// </summary>
            public Task<Product> Product_FindByReferenceAsync(System.String reference, string[] includes)
            {
                return this.connection.InvokeAsync<Product>("Product_FindByReferenceAsync", reference, includes);
            }

            /// <summary>
            /// Takes only includes and has no paging.
            /// </summary>
            public Task<List<Product>> Product_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<Product>>("Product_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends productTypeId ahead of includes.
            /// </summary>
            public Task<List<Product>> Product_GetOfTypeAsync(System.Guid productTypeId, string[] includes)
            {
                return this.connection.InvokeAsync<List<Product>>("Product_GetOfTypeAsync", productTypeId, includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<Product>> Product_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<Product>>("Product_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends five arguments, with a ProductFilter placed between the search text and
            /// includeProperties.
            /// </summary>
            public Task<PaginatedResult<Product>> Product_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, ProductFilter filter, string[] includeProperties)
            {
                return this.connection.InvokeAsync<PaginatedResult<Product>>("Product_GetPaginatedAsync", pageNumber, pageSize, search, filter, includeProperties);
            }

            /// <summary>
            /// Sends the ordering list ahead of includes.
            /// </summary>
            public Task<Product> Product_GetFirstAsync(List<OrderCriterion<Product>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Product>("Product_GetFirstAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same two arguments as Product_GetFirstAsync.
            /// </summary>
            public Task<Product> Product_GetLastAsync(List<OrderCriterion<Product>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Product>("Product_GetLastAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Sends currentId first, then the ordering, then includes.
            /// </summary>
            public Task<Product> Product_GetNextAsync(System.Guid currentId, List<OrderCriterion<Product>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Product>("Product_GetNextAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Same three arguments as Product_GetNextAsync.
            /// </summary>
            public Task<Product> Product_GetPreviousAsync(System.Guid currentId, List<OrderCriterion<Product>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Product>("Product_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// The returned product is a new object from the reply.
            /// </summary>
            public Task<Product> Product_AddAsync(Product product)
            {
                return this.connection.InvokeAsync<Product>("Product_AddAsync", product);
            }

            /// <summary>
            /// Sends the full product and returns the server's copy.
            /// </summary>
            public Task<Product> Product_UpdateAsync(Product product)
            {
                return this.connection.InvokeAsync<Product>("Product_UpdateAsync", product);
            }

            /// <summary>
            /// Sends the whole product and receives only a bool.
            /// </summary>
            public Task<bool> Product_DeleteAsync(Product product)
            {
                return this.connection.InvokeAsync<bool>("Product_DeleteAsync", product);
            }

            /// <summary>
            /// Sends the list as one argument; the tuple element names are not transmitted.
            /// </summary>
            public Task<(int createdCount, int updatedCount)> Product_SaveManyAsync(List<Product> products)
            {
                return this.connection.InvokeAsync<(int createdCount, int updatedCount)>("Product_SaveManyAsync", products);
            }

            /// <summary>
            /// The mapping filter is sent before includes.
            /// </summary>
            public Task<List<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetAllAsync(ProductHandlingUnitTypeMappingFilter filter, string[] includes)
            {
                return this.connection.InvokeAsync<List<ProductHandlingUnitTypeMapping>>("ProductHandlingUnitTypeMapping_GetAllAsync", filter, includes);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<ProductHandlingUnitTypeMapping>("ProductHandlingUnitTypeMapping_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<ProductHandlingUnitTypeMapping>>("ProductHandlingUnitTypeMapping_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends the four paging arguments in the usual order.
            /// </summary>
            public Task<PaginatedResult<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includes)
            {
                return this.connection.InvokeAsync<PaginatedResult<ProductHandlingUnitTypeMapping>>("ProductHandlingUnitTypeMapping_GetPaginatedAsync", pageNumber, pageSize, search, includes);
            }

            /// <summary>
            /// The returned mapping is a new object from the reply.
            /// </summary>
            public Task<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_AddAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
            {
                return this.connection.InvokeAsync<ProductHandlingUnitTypeMapping>("ProductHandlingUnitTypeMapping_AddAsync", productHandlingUnitTypeMapping);
            }

            /// <summary>
            /// Sends the full mapping and returns the server's copy.
            /// </summary>
            public Task<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_UpdateAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
            {
                return this.connection.InvokeAsync<ProductHandlingUnitTypeMapping>("ProductHandlingUnitTypeMapping_UpdateAsync", productHandlingUnitTypeMapping);
            }

            /// <summary>
            /// Sends the whole mapping and receives only a bool.
            /// </summary>
            public Task<bool> ProductHandlingUnitTypeMapping_DeleteAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
            {
                return this.connection.InvokeAsync<bool>("ProductHandlingUnitTypeMapping_DeleteAsync", productHandlingUnitTypeMapping);
            }

            /// <summary>
            /// The mapping filter is sent before includes.
            /// </summary>
            public Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetAllAsync(ProductEggSizeMappingFilter filter, string[] includes)
            {
                return this.connection.InvokeAsync<List<ProductEggSizeMapping>>("ProductEggSizeMapping_GetAllAsync", filter, includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<ProductEggSizeMapping>>("ProductEggSizeMapping_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<ProductEggSizeMapping> ProductEggSizeMapping_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<ProductEggSizeMapping>("ProductEggSizeMapping_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// The parameter is named id, but it is sent first to the method keyed by product.
            /// </summary>
            public Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetByProductIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<List<ProductEggSizeMapping>>("ProductEggSizeMapping_GetByProductIdAsync", id, includes);
            }

            /// <summary>
            /// The returned mapping is a new object from the reply.
            /// </summary>
            public Task<ProductEggSizeMapping> ProductEggSizeMapping_AddAsync(ProductEggSizeMapping productEggSizeMapping)
            {
                return this.connection.InvokeAsync<ProductEggSizeMapping>("ProductEggSizeMapping_AddAsync", productEggSizeMapping);
            }

            /// <summary>
            /// Sends the full mapping and returns the server's copy.
            /// </summary>
            public Task<ProductEggSizeMapping> ProductEggSizeMapping_UpdateAsync(ProductEggSizeMapping productEggSizeMapping)
            {
                return this.connection.InvokeAsync<ProductEggSizeMapping>("ProductEggSizeMapping_UpdateAsync", productEggSizeMapping);
            }

            /// <summary>
            /// Sends the whole mapping and receives only a bool.
            /// </summary>
            public Task<bool> ProductEggSizeMapping_DeleteAsync(ProductEggSizeMapping productEggSizeMapping)
            {
                return this.connection.InvokeAsync<bool>("ProductEggSizeMapping_DeleteAsync", productEggSizeMapping);
            }
            /// <summary>
            /// Takes only includes; there is no dated variant for this type.
            /// </summary>
            public Task<List<ProductionState>> ProductionState_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<ProductionState>>("ProductionState_GetAllAsync", includes);
            }

            /// <summary>
            /// Takes only includes; there is no dated variant for this type.
            /// </summary>
            public Task<List<ProductType>> ProductType_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<ProductType>>("ProductType_GetAllAsync", includes);
            }

            /// <summary>
            /// Takes only includes; there is no dated variant for this type.
            /// </summary>
            public Task<List<ProductCategory>> ProductCategory_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<ProductCategory>>("ProductCategory_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<Series> Series_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<Series>("Series_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Looks up by code, forwarded unchanged.
            /// </summary>
            public Task<Series> Series_FindByCodeAsync(System.String code, string[] includes)
            {
                return this.connection.InvokeAsync<Series>("Series_FindByCodeAsync", code, includes);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<Series>> Series_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<Series>>("Series_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<Series>> Series_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<Series>>("Series_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends the four paging arguments, with the last one named includeProperties.
            /// </summary>
            public Task<PaginatedResult<Series>> Series_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includeProperties)
            {
                return this.connection.InvokeAsync<PaginatedResult<Series>>("Series_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);
            }

            /// <summary>
            /// Sends the ordering list ahead of includes.
            /// </summary>
            public Task<Series> Series_GetFirstAsync(List<OrderCriterion<Series>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Series>("Series_GetFirstAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same two arguments as Series_GetFirstAsync.
            /// </summary>
            public Task<Series> Series_GetLastAsync(List<OrderCriterion<Series>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Series>("Series_GetLastAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Sends currentId first, then the ordering, then includes.
            /// </summary>
            public Task<Series> Series_GetNextAsync(System.Guid currentId, List<OrderCriterion<Series>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Series>("Series_GetNextAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Same three arguments as Series_GetNextAsync.
            /// </summary>
            public Task<Series> Series_GetPreviousAsync(System.Guid currentId, List<OrderCriterion<Series>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Series>("Series_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// The returned series is a new object from the reply.
            /// </summary>
            public Task<Series> Series_AddAsync(Series series)
            {
                return this.connection.InvokeAsync<Series>("Series_AddAsync", series);
            }

            /// <summary>
            /// Sends the full series and returns the server's copy.
            /// </summary>
            public Task<Series> Series_UpdateAsync(Series series)
            {
                return this.connection.InvokeAsync<Series>("Series_UpdateAsync", series);
            }

            /// <summary>
            /// Sends the whole series and receives only a bool.
            /// </summary>
            public Task<bool> Series_DeleteAsync(Series series)
            {
                return this.connection.InvokeAsync<bool>("Series_DeleteAsync", series);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<Supplier> Supplier_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<Supplier>("Supplier_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Looks up by code, forwarded unchanged.
            /// </summary>
            public Task<Supplier> Supplier_FindByCodeAsync(System.String code, string[] includes)
            {
                return this.connection.InvokeAsync<Supplier>("Supplier_FindByCodeAsync", code, includes);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<Supplier>> Supplier_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<Supplier>>("Supplier_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<Supplier>> Supplier_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<Supplier>>("Supplier_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends the four paging arguments, with the last one named includeProperties.
            /// </summary>
            public Task<PaginatedResult<Supplier>> Supplier_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includeProperties)
            {
                return this.connection.InvokeAsync<PaginatedResult<Supplier>>("Supplier_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);
            }

            /// <summary>
            /// Sends the ordering list ahead of includes.
            /// </summary>
            public Task<Supplier> Supplier_GetFirstAsync(List<OrderCriterion<Supplier>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Supplier>("Supplier_GetFirstAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same two arguments as Supplier_GetFirstAsync.
            /// </summary>
            public Task<Supplier> Supplier_GetLastAsync(List<OrderCriterion<Supplier>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Supplier>("Supplier_GetLastAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Sends currentId first, then the ordering, then includes.
            /// </summary>
            public Task<Supplier> Supplier_GetNextAsync(System.Guid currentId, List<OrderCriterion<Supplier>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Supplier>("Supplier_GetNextAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Same three arguments as Supplier_GetNextAsync.
            /// </summary>
            public Task<Supplier> Supplier_GetPreviousAsync(System.Guid currentId, List<OrderCriterion<Supplier>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Supplier>("Supplier_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// The returned supplier is a new object from the reply.
            /// </summary>
            public Task<Supplier> Supplier_AddAsync(Supplier supplier)
            {
                return this.connection.InvokeAsync<Supplier>("Supplier_AddAsync", supplier);
            }

            /// <summary>
            /// Sends the full supplier and returns the server's copy.
            /// </summary>
            public Task<Supplier> Supplier_UpdateAsync(Supplier supplier)
            {
                return this.connection.InvokeAsync<Supplier>("Supplier_UpdateAsync", supplier);
            }

            /// <summary>
            /// Sends the whole supplier and receives only a bool.
            /// </summary>
            public Task<bool> Supplier_DeleteAsync(Supplier supplier)
            {
                return this.connection.InvokeAsync<bool>("Supplier_DeleteAsync", supplier);
            }

            /// <summary>
            /// Sends the list as one argument; the tuple element names are not transmitted.
            /// </summary>
            public Task<(int createdCount, int updatedCount)> Supplier_SaveManyAsync(List<Supplier> suppliers)
            {
                return this.connection.InvokeAsync<(int createdCount, int updatedCount)>("Supplier_SaveManyAsync", suppliers);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<Terminal> Terminal_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<Terminal>("Terminal_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Looks up by code, forwarded unchanged.
            /// </summary>
            public Task<Terminal> Terminal_FindByCodeAsync(System.String code, string[] includes)
            {
                return this.connection.InvokeAsync<Terminal>("Terminal_FindByCodeAsync", code, includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<Terminal>> Terminal_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<Terminal>>("Terminal_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends the four paging arguments, with the last one named includeProperties.
            /// </summary>
            public Task<PaginatedResult<Terminal>> Terminal_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includeProperties)
            {
                return this.connection.InvokeAsync<PaginatedResult<Terminal>>("Terminal_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);
            }

            /// <summary>
            /// Sends the ordering list ahead of includes.
            /// </summary>
            public Task<Terminal> Terminal_GetFirstAsync(List<OrderCriterion<Terminal>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Terminal>("Terminal_GetFirstAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same two arguments as Terminal_GetFirstAsync.
            /// </summary>
            public Task<Terminal> Terminal_GetLastAsync(List<OrderCriterion<Terminal>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Terminal>("Terminal_GetLastAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Sends currentId first, then the ordering, then includes.
            /// </summary>
            public Task<Terminal> Terminal_GetNextAsync(System.Guid currentId, List<OrderCriterion<Terminal>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Terminal>("Terminal_GetNextAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Same three arguments as Terminal_GetNextAsync.
            /// </summary>
            public Task<Terminal> Terminal_GetPreviousAsync(System.Guid currentId, List<OrderCriterion<Terminal>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Terminal>("Terminal_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Takes only includes and has no paging.
            /// </summary>
            public Task<List<Terminal>> Terminal_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<Terminal>>("Terminal_GetAllAsync", includes);
            }

            /// <summary>
            /// The returned terminal is a new object from the reply.
            /// </summary>
            public Task<Terminal> Terminal_AddAsync(Terminal terminal)
            {
                return this.connection.InvokeAsync<Terminal>("Terminal_AddAsync", terminal);
            }

            /// <summary>
            /// Sends the full terminal and returns the server's copy.
            /// </summary>
            public Task<Terminal> Terminal_UpdateAsync(Terminal terminal)
            {
                return this.connection.InvokeAsync<Terminal>("Terminal_UpdateAsync", terminal);
            }

            /// <summary>
            /// Sends the whole terminal and receives only a bool.
            /// </summary>
            public Task<bool> Terminal_DeleteAsync(Terminal terminal)
            {
                return this.connection.InvokeAsync<bool>("Terminal_DeleteAsync", terminal);
            }

            /// <summary>
            /// Takes only includes; screens have no other call in this proxy.
            /// </summary>
            public Task<List<TerminalScreen>> TerminalScreen_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<TerminalScreen>>("TerminalScreen_GetAllAsync", includes);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<TerminalTemplate>> TerminalTemplate_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<TerminalTemplate>>("TerminalTemplate_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<TerminalTemplate>> TerminalTemplate_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<TerminalTemplate>>("TerminalTemplate_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends the four paging arguments in the usual order.
            /// </summary>
            public Task<PaginatedResult<TerminalTemplate>> TerminalTemplate_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includes)
            {
                return this.connection.InvokeAsync<PaginatedResult<TerminalTemplate>>("TerminalTemplate_GetPaginatedAsync", pageNumber, pageSize, search, includes);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<TerminalTemplate> TerminalTemplate_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<TerminalTemplate>("TerminalTemplate_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Sends the ordering list ahead of includes.
            /// </summary>
            public Task<TerminalTemplate> TerminalTemplate_GetFirstAsync(List<OrderCriterion<TerminalTemplate>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<TerminalTemplate>("TerminalTemplate_GetFirstAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same two arguments as TerminalTemplate_GetFirstAsync.
            /// </summary>
            public Task<TerminalTemplate> TerminalTemplate_GetLastAsync(List<OrderCriterion<TerminalTemplate>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<TerminalTemplate>("TerminalTemplate_GetLastAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Sends currentId first, then the ordering, then includes.
            /// </summary>
            public Task<TerminalTemplate> TerminalTemplate_GetNextAsync(System.Guid currentId, List<OrderCriterion<TerminalTemplate>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<TerminalTemplate>("TerminalTemplate_GetNextAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Same three arguments as TerminalTemplate_GetNextAsync.
            /// </summary>
            public Task<TerminalTemplate> TerminalTemplate_GetPreviousAsync(System.Guid currentId, List<OrderCriterion<TerminalTemplate>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<TerminalTemplate>("TerminalTemplate_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// The returned template is a new object from the reply.
            /// </summary>
            public Task<TerminalTemplate> TerminalTemplate_AddAsync(TerminalTemplate terminalTemplate)
            {
                return this.connection.InvokeAsync<TerminalTemplate>("TerminalTemplate_AddAsync", terminalTemplate);
            }

            /// <summary>
            /// Sends the full template and returns the server's copy.
            /// </summary>
            public Task<TerminalTemplate> TerminalTemplate_UpdateAsync(TerminalTemplate terminalTemplate)
            {
                return this.connection.InvokeAsync<TerminalTemplate>("TerminalTemplate_UpdateAsync", terminalTemplate);
            }

            /// <summary>
            /// Sends the whole template and receives only a bool.
            /// </summary>
            public Task<bool> TerminalTemplate_DeleteAsync(TerminalTemplate terminalTemplate)
            {
                return this.connection.InvokeAsync<bool>("TerminalTemplate_DeleteAsync", terminalTemplate);
            }

            /// <summary>
            /// Takes only includes; template screens have no other call in this proxy.
            /// </summary>
            public Task<List<TerminalTemplateScreen>> TerminalTemplateScreen_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<TerminalTemplateScreen>>("TerminalTemplateScreen_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<UOM> UOM_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<UOM>("UOM_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<UOM>> UOM_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<UOM>>("UOM_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<UOM>> UOM_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<UOM>>("UOM_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends the four paging arguments, with the last one named includeProperties.
            /// </summary>
            public Task<PaginatedResult<UOM>> UOM_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includeProperties)
            {
                return this.connection.InvokeAsync<PaginatedResult<UOM>>("UOM_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);
            }

            /// <summary>
            /// Sends the ordering list ahead of includes.
            /// </summary>
            public Task<UOM> UOM_GetFirstAsync(List<OrderCriterion<UOM>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<UOM>("UOM_GetFirstAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same two arguments as UOM_GetFirstAsync.
            /// </summary>
            public Task<UOM> UOM_GetLastAsync(List<OrderCriterion<UOM>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<UOM>("UOM_GetLastAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Sends currentId first, then the ordering, then includes.
            /// </summary>
            public Task<UOM> UOM_GetNextAsync(System.Guid currentId, List<OrderCriterion<UOM>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<UOM>("UOM_GetNextAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Same three arguments as UOM_GetNextAsync.
            /// </summary>
            public Task<UOM> UOM_GetPreviousAsync(System.Guid currentId, List<OrderCriterion<UOM>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<UOM>("UOM_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// The returned unit is a new object from the reply.
            /// </summary>
            public Task<UOM> UOM_AddAsync(UOM uom)
            {
                return this.connection.InvokeAsync<UOM>("UOM_AddAsync", uom);
            }

            /// <summary>
            /// Sends the full unit and returns the server's copy.
            /// </summary>
            public Task<UOM> UOM_UpdateAsync(UOM uom)
            {
                return this.connection.InvokeAsync<UOM>("UOM_UpdateAsync", uom);
            }

            /// <summary>
            /// Sends the whole unit and receives only a bool.
            /// </summary>
            public Task<bool> UOM_DeleteAsync(UOM uom)
            {
                return this.connection.InvokeAsync<bool>("UOM_DeleteAsync", uom);
            }

            /// <summary>
            /// Takes only includes.
            /// </summary>
            public Task<List<UOMCategory>> UOMCategory_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<UOMCategory>>("UOMCategory_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<UOMCategory>> UOMCategory_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<UOMCategory>>("UOMCategory_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Takes only includes and has no paging.
            /// </summary>
            public Task<List<User>> User_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<User>>("User_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<User> User_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<User>("User_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Looks up by username, forwarded unchanged.
            /// </summary>
            public Task<User> User_FindByUsernameAsync(System.String username, string[] includes)
            {
                return this.connection.InvokeAsync<User>("User_FindByUsernameAsync", username, includes);
            }

            /// <summary>
            /// Sends the pin code as given, ahead of includes.
            /// </summary>
            public Task<User> User_FindByPinCodeAsync(System.String pinCode, string[] includes)
            {
                return this.connection.InvokeAsync<User>("User_FindByPinCodeAsync", pinCode, includes);
            }

            /// <summary>
            /// userId is nullable and is sent as an explicit null when absent, so the server always
            /// receives two arguments. The reply is a plain bool.
            /// </summary>
            public Task<System.Boolean> User_PinCodeExistsAsync(System.String pinCode, System.Guid? userId)
            {
                return this.connection.InvokeAsync<System.Boolean>("User_PinCodeExistsAsync", pinCode, userId);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<User>> User_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<User>>("User_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends the four paging arguments, with the last one named includeProperties.
            /// </summary>
            public Task<PaginatedResult<User>> User_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includeProperties)
            {
                return this.connection.InvokeAsync<PaginatedResult<User>>("User_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);
            }

            /// <summary>
            /// Sends the ordering list ahead of includes.
            /// </summary>
            public Task<User> User_GetFirstAsync(List<OrderCriterion<User>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<User>("User_GetFirstAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same two arguments as User_GetFirstAsync.
            /// </summary>
            public Task<User> User_GetLastAsync(List<OrderCriterion<User>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<User>("User_GetLastAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Sends currentId first, then the ordering, then includes.
            /// </summary>
            public Task<User> User_GetNextAsync(System.Guid currentId, List<OrderCriterion<User>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<User>("User_GetNextAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Same three arguments as User_GetNextAsync.
            /// </summary>
            public Task<User> User_GetPreviousAsync(System.Guid currentId, List<OrderCriterion<User>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<User>("User_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// The returned user is a new object from the reply.
            /// </summary>
            public Task<User> User_AddAsync(User user)
            {
                return this.connection.InvokeAsync<User>("User_AddAsync", user);
            }

            /// <summary>
            /// Sends the full user and returns the server's copy.
            /// </summary>
            public Task<User> User_UpdateAsync(User user)
            {
                return this.connection.InvokeAsync<User>("User_UpdateAsync", user);
            }

            /// <summary>
            /// Sends the whole user and receives only a bool.
            /// </summary>
            public Task<bool> User_DeleteAsync(User user)
            {
                return this.connection.InvokeAsync<bool>("User_DeleteAsync", user);
            }

            /// <summary>
            /// Takes only includes and has no paging.
            /// </summary>
            public Task<List<Vehicle>> Vehicle_GetAllAsync(string[] includes)
            {
                return this.connection.InvokeAsync<List<Vehicle>>("Vehicle_GetAllAsync", includes);
            }

            /// <summary>
            /// Sends only the timestamp.
            /// </summary>
            public Task<List<Vehicle>> Vehicle_GetUpdatedSinceAsync(System.DateTime dateTime)
            {
                return this.connection.InvokeAsync<List<Vehicle>>("Vehicle_GetUpdatedSinceAsync", dateTime);
            }

            /// <summary>
            /// Sends the four paging arguments, with the last one named includeProperties.
            /// </summary>
            public Task<PaginatedResult<Vehicle>> Vehicle_GetPaginatedAsync(System.Int32 pageNumber, System.Int32 pageSize, System.String search, string[] includeProperties)
            {
                return this.connection.InvokeAsync<PaginatedResult<Vehicle>>("Vehicle_GetPaginatedAsync", pageNumber, pageSize, search, includeProperties);
            }

            /// <summary>
            /// Sends id then includes.
            /// </summary>
            public Task<Vehicle> Vehicle_FindByIdAsync(System.Guid id, string[] includes)
            {
                return this.connection.InvokeAsync<Vehicle>("Vehicle_FindByIdAsync", id, includes);
            }

            /// <summary>
            /// Looks up by licence plate string, forwarded unchanged.
            /// </summary>
            public Task<Vehicle> Vehicle_FindByLicensePlateAsync(System.String licensePlate, string[] includes)
            {
                return this.connection.InvokeAsync<Vehicle>("Vehicle_FindByLicensePlateAsync", licensePlate, includes);
            }

            /// <summary>
            /// Sends the ordering list ahead of includes.
            /// </summary>
            public Task<Vehicle> Vehicle_GetFirstAsync(List<OrderCriterion<Vehicle>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Vehicle>("Vehicle_GetFirstAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Takes the same two arguments as Vehicle_GetFirstAsync.
            /// </summary>
            public Task<Vehicle> Vehicle_GetLastAsync(List<OrderCriterion<Vehicle>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Vehicle>("Vehicle_GetLastAsync", orderCriteria, includes);
            }

            /// <summary>
            /// Sends currentId first, then the ordering, then includes.
            /// </summary>
            public Task<Vehicle> Vehicle_GetNextAsync(System.Guid currentId, List<OrderCriterion<Vehicle>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Vehicle>("Vehicle_GetNextAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// Same three arguments as Vehicle_GetNextAsync.
            /// </summary>
            public Task<Vehicle> Vehicle_GetPreviousAsync(System.Guid currentId, List<OrderCriterion<Vehicle>> orderCriteria, string[] includes)
            {
                return this.connection.InvokeAsync<Vehicle>("Vehicle_GetPreviousAsync", currentId, orderCriteria, includes);
            }

            /// <summary>
            /// The returned vehicle is a new object from the reply.
            /// </summary>
            public Task<Vehicle> Vehicle_AddAsync(Vehicle vehicle)
            {
                return this.connection.InvokeAsync<Vehicle>("Vehicle_AddAsync", vehicle);
            }

            /// <summary>
            /// Sends the full vehicle and returns the server's copy.
            /// </summary>
            public Task<Vehicle> Vehicle_UpdateAsync(Vehicle vehicle)
            {
                return this.connection.InvokeAsync<Vehicle>("Vehicle_UpdateAsync", vehicle);
            }

            /// <summary>
            /// Sends the whole vehicle and receives only a bool.
            /// </summary>
            public Task<bool> Vehicle_DeleteAsync(Vehicle vehicle)
            {
                return this.connection.InvokeAsync<bool>("Vehicle_DeleteAsync", vehicle);
            }

            /// <summary>
            /// Sends the list as one argument; the tuple element names are not transmitted.
            /// </summary>
            public Task<(int createdCount, int updatedCount)> Vehicle_SaveManyAsync(List<Vehicle> vehicles)
            {
                return this.connection.InvokeAsync<(int createdCount, int updatedCount)>("Vehicle_SaveManyAsync", vehicles);
            }

            /// <summary>
            /// Takes no includes; the bool includeContent is the only argument.
            /// </summary>
            public Task<List<ReportFile>> ReportFile_GetAllAsync(System.Boolean includeContent)
            {
                return this.connection.InvokeAsync<List<ReportFile>>("ReportFile_GetAllAsync", includeContent);
            }

            /// <summary>
            /// typeId is a string here, not a Guid, and is sent before includeContent.
            /// </summary>
            public Task<List<ReportFile>> ReportFile_GetByTypeIdAsync(System.String typeId, System.Boolean includeContent)
            {
                return this.connection.InvokeAsync<List<ReportFile>>("ReportFile_GetByTypeIdAsync", typeId, includeContent);
            }

            /// <summary>
            /// A dated query that also sends includeContent as its second argument.
            /// </summary>
            public Task<List<ReportFile>> ReportFile_GetUpdatedSinceAsync(System.DateTime dateTime, System.Boolean includeContent)
            {
                return this.connection.InvokeAsync<List<ReportFile>>("ReportFile_GetUpdatedSinceAsync", dateTime, includeContent);
            }

            /// <summary>
            /// The id is a string, unlike the Guid ids used elsewhere in this class, and
            /// includeContent takes the place of includes.
            /// </summary>
            public Task<ReportFile> ReportFile_FindByIdAsync(System.String id, System.Boolean includeContent)
            {
                return this.connection.InvokeAsync<ReportFile>("ReportFile_FindByIdAsync", id, includeContent);
            }

            /// <summary>
            /// The returned report file is a new object from the reply.
            /// </summary>
            public Task<ReportFile> ReportFile_AddAsync(ReportFile reportFile)
            {
                return this.connection.InvokeAsync<ReportFile>("ReportFile_AddAsync", reportFile);
            }

            /// <summary>
            /// The parameter is named report, but it is sent as the single argument just like the
            /// other Update calls.
            /// </summary>
            public Task<ReportFile> ReportFile_UpdateAsync(ReportFile report)
            {
                return this.connection.InvokeAsync<ReportFile>("ReportFile_UpdateAsync", report);
            }

            /// <summary>
            /// Sends the whole report file and receives only a bool.
            /// </summary>
            public Task<bool> ReportFile_DeleteAsync(ReportFile reportFile)
            {
                return this.connection.InvokeAsync<bool>("ReportFile_DeleteAsync", reportFile);
            }

        }

    }
}
