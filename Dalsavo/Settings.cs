namespace Dalsavo {
  /// <summary>
  /// Where QuaroZa reads its settings: lines such as "Image:[QuaroZa.im]".
  /// </summary>
  public class Settings {
    public const string DEFAULT_FILENAME = "QuaroZa.ini";
  }
}
