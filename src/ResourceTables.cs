using System.IO;

static class ResourceTables {
  internal static readonly byte[] scrambleKeyA;
  internal static readonly byte[] scrambleKeyB;
  static ResourceTables() {
    MethodInvoker A_0 = ResourceLoader.GetInvoker();
    System.IO.Stream b = ResourceLoader.GetStream();
    string c = "[o]/nT:_aJ";
    A_0.Invoke(b, c, (object[])null);
  }
}
