// Stand-in for Stan's Assets' iOS Native plug-in (IOSProductTemplate): a product as the App Store lists it.
public class IOSProductTemplate
{
	public string Id { get; set; }
	public string LocalizedPrice { get; set; }
}
