/// <summary>
/// Instant transition: Start raises AnimCompleted at once, and Revert has nothing to undo.
/// </summary>
public class SEScenesAnimNone : SEScenesAnim {
	
	public SEScenesAnimNone() { }
	
	public override void Start(SEScene newScene, SEScene oldScene) {
		OnAnimCompleted();
	}
	
	public override void Revert() {
		// NOTHING
	}
}
