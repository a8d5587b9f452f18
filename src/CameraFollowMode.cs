public enum CameraFollowMode {
	Normal,
	Far,
}
