/*
 * Drives one bubble: it is placed and typed on activation, bounces off borders, the floor and
 * bouncers, and blasts when it touches a shooter or splitter trigger. Other code listens through
 * the three static events BubbleBlast, BubbleExit and BubbleJump. Every bubble shares these
 * events, and the sender tells which bubble fired. Actiavte opens a trigger gate, ActivateTrigger,
 * and each change of type closes it briefly. PauseBubble and ResumeBubble store and restore the
 * rigidbody velocity around freezing all constraints.
 */
using System.Collections;
using UnityEngine;

#region BubbleEvents

	/// <summary>
	/// Event data for BubbleBlast, naming the kind of trigger that caused the blast.
	/// </summary>
	public class BubbleBlastEventArgs : System.EventArgs
	{
		public TriggerObjectType TriggerObjectType;
	}

#endregion BubbleEvents

/// <summary>
/// The main object used in the game. A bubble can blast, bounce, enter or exit screen.
/// </summary>
public class Bubble : MonoBehaviour 
{
	#region PublicVariables

		public BubbleType CurrentBubbleType;
		public Animator CurrentAnimator;
		public SpriteRenderer BubbleSprite;
		/// <summary>
		/// Supplies the tint for each bubble type when RefreshBubbleSprite runs.
		/// </summary>
		public BubbleColor BubbleColor;

		[Header("Bubble Sprite Ref")]
		public Sprite DefaultBubble;
		public Sprite LifeBubble;
		public Sprite SlackBubble;
		public Sprite WipperBubble;

	#endregion PublicVariables

	#region PrivateVariables

		/// <summary>
		/// True from Actiavte until DeActivate, and read through IsActive.
		/// </summary>
		private bool isActive;
		/// <summary>
		/// Gate for trigger contacts: while false, OnTriggerEnter2D ignores shooters and splitters.
		/// </summary>
		private bool ActivateTrigger;
		private Rigidbody2D CurrentRigidBody;
		/// <summary>
		/// Velocity captured by PauseBubble and given back to the rigidbody by ResumeBubble.
		/// </summary>
		private Vector2 CurrentVelocity;

		/// <summary>
		/// Upward speed floor applied on each bottom-base bounce: a y of 3.2 is raised to 6.0,
		/// while 8.0 is kept.
		/// </summary>
		private static float MinimumVelocityY = 6.0f;

		/// <summary>
		/// One static instance is reused for every blast, so its TriggerObjectType is overwritten
		/// each time any bubble blasts.
		/// </summary>
		private static BubbleBlastEventArgs BlastEventArgs = new BubbleBlastEventArgs();

	#endregion PrivateVariables

	#region Events

		/// <summary>
		/// Static, so a single subscription hears blasts from every bubble, with the bubble passed
		/// as sender.
		/// </summary>
		public static event System.EventHandler<BubbleBlastEventArgs> BubbleBlast;
		void OnBubbleBlast(BubbleBlastEventArgs args)
		{
			//fire BubbleBlast event
			if(BubbleBlast != null)
			{
				BubbleBlast(this, args);
			}
		}

		public static event System.EventHandler<System.EventArgs> BubbleExit;
		void OnBubbleExit(System.EventArgs args)
		{
			//fire BubbleExit event
			if(BubbleExit != null)
			{
				BubbleExit(this, args);
			}
		}

		public static event System.EventHandler<System.EventArgs> BubbleJump;
		void OnBubbleJump(System.EventArgs args)
		{
			if(BubbleJump != null)
			{
				BubbleJump(this, args);
			}
		}

	#endregion Events

	#region Properties

		public bool IsActive { get { return this.isActive; } }

	#endregion Properties

	#region UnityMethods

		void Awake()
		{
			this.isActive = false;
			this.ActivateTrigger = false;
			this.CurrentRigidBody = GetComponent<Rigidbody2D>();
		}

		/// <summary>
		/// Contacts without a CollisionObject are ignored, and any collision type not listed below
		/// does nothing.
		/// </summary>
		void OnCollisionEnter2D(Collision2D otherObject)
		{
			if(otherObject.transform.GetComponent<CollisionObject>())
			{
				CollisionObject collisionObject = otherObject.transform.GetComponent<CollisionObject>();

				switch(collisionObject.CollisionObjectType)
				{
					case CollisionObjectType.LeftBorder:
					{
						this.CurrentAnimator.SetTrigger("Bounce");
						break;
					}

					case CollisionObjectType.RightBorder:
					{
						this.CurrentAnimator.SetTrigger("Bounce");
						break;
					}

					case CollisionObjectType.BottomBase:
					{
						// Offer bubbles turn back into singles on the floor. The speed floor is
						// then applied before the jump is announced.
						this.ChangeOfferBubbleToSingle();
						this.MaintainMinimumVelocity();
						this.CurrentAnimator.SetTrigger("Bounce");
						this.OnBubbleJump(System.EventArgs.Empty);
						break;
					}

					case CollisionObjectType.BubbleBouncer:
					{
						this.ChangeOfferBubbleToSingle();
						this.CurrentAnimator.SetTrigger("Bounce");
						// The bouncer is told to deactivate after this one hit.
						collisionObject.DeActivate();
						break;
					}

					case CollisionObjectType.Destroyer:
					{
						// Only raises the exit event, and the bubble itself stays active here.
						this.OnBubbleExit(System.EventArgs.Empty);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Closes the trigger gate for 0.15 s, so a bubble that has just changed type does not
		/// blast on a trigger it is already touching.
		/// </summary>
		IEnumerator DeActivateTrigger()
		{
			this.ActivateTrigger = false;
			yield return new WaitForSeconds(0.15f);
			this.ActivateTrigger = true;
		}

		void OnTriggerEnter2D(Collider2D otherObject)
		{
			if(otherObject.transform.GetComponent<TriggerObject>())
			{
				// The gate is checked before the trigger type is read, so a closed gate skips
				// every trigger kind.
				if(!this.ActivateTrigger)
				{
					return;
				}

				TriggerObject triggerObject = otherObject.transform.GetComponent<TriggerObject>();

				switch(triggerObject.TriggerObjectType)
				{
					case TriggerObjectType.BubbleShooter:
					{
						// The trigger is deactivated before listeners run. The shared args are
						// then filled in and raised.
						triggerObject.DeActivate();
						BlastEventArgs.TriggerObjectType = TriggerObjectType.BubbleShooter;
						this.OnBubbleBlast(BlastEventArgs);
						break;
					}

					case TriggerObjectType.BubbleSplitter:
					{
						triggerObject.DeActivate();
						BlastEventArgs.TriggerObjectType = TriggerObjectType.BubbleSplitter;
						this.OnBubbleBlast(BlastEventArgs);
						break;
					}
				}
			}
		}

	#endregion UnityMethods

	#region BubbleLogic

		/// <summary>
		/// Single, Double and Tripple share DefaultBubble and differ only in color, while Life,
		/// Slack and Wipper each have their own sprite.
		/// </summary>
		void RefreshBubbleSprite()
		{
			switch(CurrentBubbleType)
			{
				case BubbleType.Single:
				{
					this.BubbleSprite.sprite = this.DefaultBubble;
					this.BubbleSprite.color = this.BubbleColor.SingleBubbleColor;
					break;
				}

				case BubbleType.Double:
				{
					this.BubbleSprite.sprite = this.DefaultBubble;
					this.BubbleSprite.color = this.BubbleColor.DoubleBubbleColor;
					break;
				}

				case BubbleType.Tripple:
				{
					this.BubbleSprite.sprite = this.DefaultBubble;
					this.BubbleSprite.color = this.BubbleColor.TrippleBubbleColor;
					break;
				}

				case BubbleType.Life:
				{
					this.BubbleSprite.sprite = this.LifeBubble;
					this.BubbleSprite.color = this.BubbleColor.LifeBubbleColor;
					break;
				}

				case BubbleType.Slack:
				{
					this.BubbleSprite.sprite = this.SlackBubble;
					this.BubbleSprite.color = this.BubbleColor.SlackBubbleColor;
					break;
				}

				case BubbleType.Wipper:
				{
					this.BubbleSprite.sprite = this.WipperBubble;
					this.BubbleSprite.color = this.BubbleColor.WipperBubbleColor;
					break;
				}
			}
		}

		/// <summary>
		/// Position, type and sprite are set before the object is enabled. The trigger gate opens
		/// at once, unlike after ChangeBubble.
		/// </summary>
		public void Actiavte(BubbleType bubbleType, Vector2 position)
		{
			this.transform.position = position;
			this.CurrentBubbleType = bubbleType;
			this.RefreshBubbleSprite();
			this.isActive = true;
			this.ActivateTrigger = true;
			this.gameObject.SetActive(true);
			this.CurrentAnimator.SetTrigger("Spawn");
		}

		/// <summary>
		/// Same as the overload above, but also sets the rigidbody velocity once the object is
		/// active.
		/// </summary>
		public void Actiavte(BubbleType bubbleType, Vector2 position, Vector2 velocity)
		{
			this.transform.position = position;
			this.CurrentBubbleType = bubbleType;
			this.RefreshBubbleSprite();
			this.isActive = true;
			this.ActivateTrigger = true;
			this.gameObject.SetActive(true);
			this.ChangeVelocity(velocity);
			this.CurrentAnimator.SetTrigger("Spawn");
		}

		public void StartBlanking()
		{
			this.CurrentAnimator.SetTrigger("Blink");
		}

		public void PauseBubble()
		{
			this.CurrentVelocity = this.CurrentRigidBody.velocity;
			this.CurrentRigidBody.constraints = RigidbodyConstraints2D.FreezeAll;
		}

		public void ResumeBubble()
		{
			// Clears every constraint and not only those set by PauseBubble, then restores the
			// saved velocity.
			this.CurrentRigidBody.constraints = RigidbodyConstraints2D.None;
			this.ChangeVelocity(this.CurrentVelocity);
		}

		public void StopBlanking()
		{
			this.CurrentAnimator.SetTrigger("Idle");
		}

		public void ChangeBubble(BubbleType bubbleType)
		{
			// Asking for the current type does nothing, so the trigger gate is not closed again.
			if(this.CurrentBubbleType != bubbleType)
			{
				this.CurrentBubbleType = bubbleType;
				this.RefreshBubbleSprite();
				StartCoroutine(DeActivateTrigger());
			}
		}

		public void ChangeVelocity(Vector2 velocity)
		{
			this.CurrentRigidBody.velocity = velocity;
		}

		public void DeActivate()
		{
			this.isActive = false;
			this.ActivateTrigger = false;
			this.gameObject.SetActive(false);
		}

		/// <summary>
		/// Life, Slack and Wipper revert to Single, and other types are left unchanged.
		/// </summary>
		void ChangeOfferBubbleToSingle()
		{
			switch(this.CurrentBubbleType)
			{
				case BubbleType.Life:
				{
					this.ChangeBubble(BubbleType.Single);
					break;
				}

				case BubbleType.Slack:
				{
					this.ChangeBubble(BubbleType.Single);
					break;
				}

				case BubbleType.Wipper:
				{
					this.ChangeBubble(BubbleType.Single);
					break;
				}
			}
		}

		void MaintainMinimumVelocity()
		{
			// Only y is raised. The horizontal speed is passed back as it was.
			Vector2 CurrentVelocity = this.CurrentRigidBody.velocity;

			if(CurrentVelocity.y < MinimumVelocityY)
			{
				CurrentVelocity.y = MinimumVelocityY;
				this.ChangeVelocity(CurrentVelocity);
			}
		}

	#endregion BubbleLogic
}
