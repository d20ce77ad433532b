using System.ServiceModel;

using EltaTo.FENVOZO.Common.Database.Data;

namespace EltaTo.FENVOZO.Common.WCF.Contracts
{
    /// <summary>
    /// Contract for sign on to WCF services. This sign in will recognize any
    /// customers and employees.
    /// </summary>
    [ServiceContract(Namespace = "http://www.alvotor.com/ams/2012/08")]
    public interface ISignInContract
    {
        /// <summary>
        /// Get an authentication token to be used for a session.
        /// </summary>
        /// <returns>A single use authentication token. May be a null or empty string.</returns>
        [OperationContract]
        string GetAuthorizationToken();

        /// <summary>
        /// Sign into our FENVOZO WCF service with user credentials.
        /// </summary>
        /// <param name="employee">Receives back the corresponding EmployeeRecord if
        /// the EMail corresponds to that of an employee.</param>
        /// <param name="customer">Receives back the corresponding CustomerRecord if
        /// the EMail corresponds to that of a customer.</param>
        /// <param name="userId">Is the email of the employee or customer.</param>
        /// <param name="token">The authentication token received from GetAuthenticationToken call.</param>
        /// <param name="hash">The authentication hashed with the token and the SHA256 algorithm.</param>
        /// <returns>true if successful (user and password authenticate to the database).</returns>
        [OperationContract]
        bool SignIn( out EmployeeRecord employee, out CustomerRecord customer, string userId, string token, string hash );

        /// <summary>
        /// Changes the password of a specific user.
        /// </summary>
        /// <param name="token">The public key in our own public/private key pair.
        /// The user must have used this public key to encrypt the authentication hash.
        /// </param>
        /// <param name="userId">Identifies the uhe user (customer or employee) whose password is being changed.</param>
        /// <param name="password">The user's password. Cannot be null and must
        /// be at least MINIMUM_PASSWORD_LENGTH characters long.</param>
        [OperationContract]
        void ChangePassword( string token, string userId, string password );

        /// <summary>
        /// Signs out of the service.
        /// </summary>
        /// <param name="token">The public key in our own public/private key pair.
        /// The user must have used this public key to encrypt the authentication hash.
        /// </param>
        [OperationContract]
        void SignOut( string token );
    }
}
