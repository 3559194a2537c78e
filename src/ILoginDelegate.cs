/*
 * Login actions: asynchronous email sign-in and account creation, plus password reset and guest
 * access.
 */
using System.Threading.Tasks;

public interface ILoginDelegate{
  Task signIn(string email, string password);
  void forgotPassword(string email);
  Task createAccount(string email, string password);
  void guest();
}
