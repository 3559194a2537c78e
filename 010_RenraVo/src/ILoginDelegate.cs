/// <summary>
/// One callback per choice on the login screen. guest takes no credentials.
/// </summary>
public interface ILoginDelegate{
  void signIn(string email, string password);
  void forgotPassword(string email);
  void createAccount(string email, string password);
  void guest();
}
