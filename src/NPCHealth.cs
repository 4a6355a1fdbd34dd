/*
 * Tracks an NPC's hit points as integers and recomputes the dead flag on every change, so the flag
 * matches currentHealth <= 0.
 */
using UnityEngine;

public class NPCHealth {

    private int totalHealth;
    private int currentHealth;

    private bool isDead;

    public NPCHealth(int totalHealth)
    {
        this.totalHealth = totalHealth;
        currentHealth = totalHealth;
        isDead = false;
    }

    public int getTotalHealth()
    {
        return totalHealth;
    }

    public int getCurrentHealth()
    {
        return currentHealth;
    }

    public void setCurrentHealth(int health)
    {
        currentHealth = health;

        isDead = checkDeathStatus();
    }

    public void reduceHealth(int healthDecrement)
    {
        // There is no floor at zero. With 100 total, reduceHealth(120) leaves -20 and marks the
        // NPC dead. A later setCurrentHealth above zero clears the flag again.
        currentHealth = currentHealth - healthDecrement;

        isDead = checkDeathStatus();
    }

    public bool getDeathStatus()
    {
        return isDead;
    }

    private bool checkDeathStatus()
    {
        if(currentHealth <= 0)
        {
            return true;
        }

        return false;
    }
}
