/// <summary>
/// The static constructor passes the resource stream and a key to the invoker once, before either
/// field of this class is first read.
/// </summary>
static class ResourceTables {
  internal static readonly byte[] scrambleKeyA;
  internal static readonly byte[] scrambleKeyB;
  static ResourceTables() {
    ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "[o]/nT:_aJ", null);
  }
}
