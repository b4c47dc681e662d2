// Replacement for the FPS kit's head hitter: on a head collider, a hit there is a head shot (AS_BulletHiter scores it).
public class Hit_Head : AS_BulletHiter {
}
