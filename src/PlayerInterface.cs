/*
 * What an enemy's arrow or weapon calls on the player it hits. Health implements it, passing the
 * damage on to HealthDamage.
 */

public interface PlayerInterface{
	void PlayerDamage ( int damage  );
}
