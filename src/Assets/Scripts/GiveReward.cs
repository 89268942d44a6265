/// <summary>
/// what a video ad gives when it was watched to the end
/// </summary>
public delegate void GiveReward();
