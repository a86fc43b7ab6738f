using System.IO;

static class ResourceTables {
  internal static readonly byte[] scrambleKeyA;
  internal static readonly byte[] scrambleKeyB;
  static ResourceTables() {
    MethodInvoker A_0 = ResourceLoader.atr();
    System.IO.Stream b = ResourceLoader.ats();
    string c = "[o]/nT:_aJ";
    A_0.azp(b, c, (object[])null);
  }
}
