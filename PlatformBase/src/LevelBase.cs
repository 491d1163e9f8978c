/*
 * Level-wide collision and drawing: the level is itself a collidable background, and it holds
 * drawables grouped by layer plus an optional cluster set that indexes collidables by grid cell.
 * HandleCollision resolves one collider per call, first against the background, then either
 * against the cluster-set cells its sprite covers plus an extra list, or, with no cluster set,
 * against the visible collidables in the layer list after a distance check. The results decide
 * whether the collider keeps a parent and what gravity its GravityPositionUpdater uses. Draw and
 * Update walk the layer list in its iteration order.
 */
using System.Collections.Generic;
using PlatformBase;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using PlatformBaseDataTypes;
using Base;
using Base.Collections;

namespace PlatformBase
{
	public class LevelBase : Collidable, IInputHandler
	{
		public const int 			m_cClusterSetCellWidth = 10;
		public const int 			m_cClusterSetCellHeight = 12;
		private LayerDrawableList	m_layerObjectsList;
		private Color				m_collisionColor;
		private Texture2D			m_collisionTex;
		private Color[]				m_collisionTextureData;
		private ContentManager		m_content;
		private int					m_clusterSetCellWidth;
		private int					m_clusterSetCellHeight;
		private ClusterSet			m_clusterSet;
		private HeroBase			m_hero;//current hero

		public LevelBase(ContentManager content, string pictureName, string collisionName,
			HeroBase a_hero, 
			int a_clusterSetCellWidth, int a_clusterSetCellHeight, int a_clusterSetWidth, 
			int a_clusterSetHeight, bool a_clusterSetPooledStruct) : 
			base(content, pictureName, collisionName)
		{
			m_content = content;
			m_hero = a_hero;
			m_collisionColor = Color.White;
			m_layerObjectsList = new LayerDrawableList();
			m_clusterSetCellWidth = a_clusterSetCellWidth;
			m_clusterSetCellHeight = a_clusterSetCellHeight;
			// A zero cell width or height leaves m_clusterSet null, and HandleCollision then falls
			// back to scanning the layer list.
			if(m_clusterSetCellWidth != 0 && m_clusterSetCellHeight != 0)
			{
				if(!a_clusterSetPooledStruct)
				{
					// Relies on PictureTex being set by the base constructor; grid size is the
					// picture size divided by the cell size with integer division, e.g. a 640x480
					// picture with 10x12 cells gives 64x40 cells, and a partial cell at the right
					// or bottom edge is dropped.
					m_clusterSet = new ClusterSetObject((uint)m_clusterSetCellWidth, (uint)m_clusterSetCellHeight, (uint)PictureTex.Width/(uint)m_clusterSetCellWidth, (uint)PictureTex.Height/(uint)m_clusterSetCellHeight);
				}
				else
				{
					// This branch does not use the given cell sizes: it passes 60, 60 where the
					// object-based set takes the cell size, and takes the grid dimensions straight
					// from the arguments.
					m_clusterSet = new ClusterSetPooledStruct(60, 60, (uint)a_clusterSetWidth, (uint)a_clusterSetHeight);
				}
			}
		}

		/// <summary>
		/// On a downward contact the collider is parented to the level and the struct is marked to
		/// keep that parent and switch gravity off; other directions only get the base handling,
		/// and the contact is always reported as handled.
		/// </summary>
		public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
		{
			base.HandleContact(a_collider, ref collisionStruct);
			if(collisionStruct.Direction == ECollisionDirection.Down)
			{
				a_collider.Parent = this;
				collisionStruct.ToParent = true;
				collisionStruct.HandleGravity = false;
			}
			return(true);
		}

		/// <summary>
		/// Overridable background test; the default replaces the caller's struct with the result of
		/// Collide and returns true, so HandleCollision folds the background result in unless an
		/// override returns false.
		/// </summary>
		public virtual bool HandleBackgroundCollision(Collider a_collider, ref CollisionStruct a_collisionStruct)
		{
			a_collisionStruct = Collide(a_collider);
			return(true);
		}

		public void HandleCollision(Collider a_collider, List<Collider> a_additionalCollidableList)
		{
			// Invisible colliders return here before anything is reset, so their parent, collision
			// list and gravity stay as they were.
			if(!a_collider.Visible)
			{
				return;
			}
			// Per-call state is reset first; l_bToParent starts false and is ORed, l_bGravity
			// starts true and is ANDed, so one contact asking for parenting is enough to keep a
			// parent, and one contact turning gravity off turns it off for the whole call.
			a_collider.AlreadyParentedInThisFrame = false;
			a_collider.ClearCollisionStructList();
			bool l_bToParent = false;
			bool l_bGravity = true;
			Vector2 l_gravity = CollisionStruct.DefaultGravity;
			CollisionStruct l_tmpCollisionStruct = null;
			if(HandleBackgroundCollision(a_collider, ref l_tmpCollisionStruct))
			{
				l_bToParent |= l_tmpCollisionStruct.ToParent;
				l_bGravity &= l_tmpCollisionStruct.HandleGravity;
			}
			// Captured once for the distance checks in TreatCollisionIfNeeded.
			Point l_colliderWorldPosition = a_collider.WorldPosition;
			if(GlobalClusterSet != null)
			{
				uint l_clusterSetWidth = GlobalClusterSet.Width;
				uint l_clusterSetHeight = GlobalClusterSet.Height;
				Rectangle l_cellsFromRectangle = a_collider.SpriteRectangle;//a_collider is always in the game world
				l_cellsFromRectangle = GlobalClusterSet.GetCellsFromRectangle(l_cellsFromRectangle);
				// Only the lower cell bounds are clamped at zero; the upper bounds are checked in
				// the loop conditions against the grid size. Width and Height are added to the
				// clamped minimum and both ends are inclusive, so a range starting at cell 3 with
				// Width 2 visits cells 3, 4 and 5.
				int l_minX = l_cellsFromRectangle.X < 0 ? 0 : l_cellsFromRectangle.X;
				int l_minY = l_cellsFromRectangle.Y < 0 ? 0 : l_cellsFromRectangle.Y;
				for(int l_ix = l_minX; l_ix <= l_minX+l_cellsFromRectangle.Width && l_ix < l_clusterSetWidth; ++l_ix)
				{
					for(int l_iy = l_minY; l_iy <= l_minY+l_cellsFromRectangle.Height && l_iy < l_clusterSetHeight; ++l_iy)
					{
						Point l_clusterCoordinate = new Point(l_ix, l_iy);
						// Each cell is read in NbClusterizableByCluster_s slots, and empty slots
						// return null and are skipped.
						for (int l_iLinkList = 0; l_iLinkList < ClusterSet.NbClusterizableByCluster_s; ++l_iLinkList)
						{
							Clusterizable l_clusterizable = GlobalClusterSet.GetClusterizables(l_clusterCoordinate, l_iLinkList);
							if(l_clusterizable != null)
							{
								l_tmpCollisionStruct = l_clusterizable.Collide(a_collider);
								if(l_tmpCollisionStruct.Collide)
								{
									l_bToParent |= l_tmpCollisionStruct.ToParent;
									l_bGravity &= l_tmpCollisionStruct.HandleGravity;
									// A contact's gravity is copied only while every contact so
									// far has kept gravity on, so among such contacts the last one
									// visited wins; once one turns gravity off, later gravities
									// are ignored.
									if(l_bGravity)
									{
										l_gravity = l_tmpCollisionStruct.Gravity;
									}
								}
							}
						}
					}
				}
				// The extra list is consulted only when a cluster set exists, and its entries go
				// through the same distance check as layer objects.
				if(a_additionalCollidableList != null)
				{
					foreach(Collidable l_addCollidable in a_additionalCollidableList)
					{
						TreatCollisionIfNeeded(a_collider, ref l_colliderWorldPosition, l_addCollidable, ref l_tmpCollisionStruct, ref l_bToParent, ref l_bGravity, ref l_gravity);
					}
				}
			}
			else
			{
				// Without a cluster set, every visible collidable in every layer is a candidate,
				// filtered by the distance check.
				List<Drawable> l_drawableList;
				foreach(MultiMapItem<Drawable> l_mapItem in m_layerObjectsList)
				{
					l_drawableList = l_mapItem.ValueList;
					foreach(Drawable l_drawable in l_drawableList)
					{
						Collidable l_collidable = l_drawable as Collidable;
						if(l_collidable != null && l_collidable.Visible)
						{
							TreatCollisionIfNeeded(a_collider, ref l_colliderWorldPosition, l_collidable, ref l_tmpCollisionStruct, ref l_bToParent, ref l_bGravity, ref l_gravity);
						}
					}
				}
			}
			// A collider that no contact asked to keep parented is unparented, dropping any parent
			// set in an earlier frame.
			if(!l_bToParent)
			{
				a_collider.Parent = null;
			}
			// Only colliders moved by a GravityPositionUpdater get the folded result; when gravity
			// ends up off, the updater's previous Gravity value is left unchanged.
			GravityPositionUpdater l_positionUpdater = a_collider.PositionUpdater as GravityPositionUpdater;
			if(l_positionUpdater != null)
			{
				l_positionUpdater.HandleGravity = l_bGravity;
				if(l_bGravity)
				{
					l_positionUpdater.Gravity = l_gravity;
				}
			}
		}

		/// <summary>
		/// Cheap rejection before the full Collide: the squared distance between world positions is
		/// compared with the larger squared picture diagonal of the two objects, and the output
		/// struct is left unchanged when rejected. For example, a 30x40 collidable (2500) and a
		/// 10x10 collider (200) are only tested when their positions are at most 50 apart.
		/// </summary>
		private void TreatCollisionIfNeeded(Collider a_collider, ref Point a_colliderWorldPosition, Collidable a_collidable, ref CollisionStruct a_collisionStruct,
			ref bool a_bToParent, ref bool a_bGravity, ref Vector2 a_gravity)
		{
			Point l_collidableWorldPosition = a_collidable.WorldPosition;
			int l_dx = (a_colliderWorldPosition.X - l_collidableWorldPosition.X);
			int l_dy = (a_colliderWorldPosition.Y - l_collidableWorldPosition.Y);
			int l_diffSquared = l_dx*l_dx+l_dy*l_dy;
				
			int l_widthC = a_collidable.PictureTex.Width;
			int l_heightC = a_collidable.PictureTex.Height;
			int l_dCSquared = l_widthC*l_widthC+l_heightC*l_heightC;
			int l_widthCo = a_collider.PictureTex.Width;
			int l_heightCo = a_collider.PictureTex.Height;
			int l_dCoSquared = l_widthCo*l_widthCo+l_heightCo*l_heightCo;
			if(l_diffSquared > MathHelper.Max(l_dCSquared, l_dCoSquared))
			{
				return;
			}
			a_collisionStruct = a_collidable.Collide(a_collider);
			if(a_collisionStruct.Collide)
			{
				a_bToParent |= a_collisionStruct.ToParent;
				a_bGravity &= a_collisionStruct.HandleGravity;
				if(a_bGravity)
				{
					a_gravity = a_collisionStruct.Gravity;
				}
			}
		}

		#region virtual members
		/// <summary>
		/// Only a press resolved on a downward contact, with the collider standing on this level,
		/// leads to a jump; the jump sound plays each time this branch is taken.
		/// </summary>
		public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct)
		{
			if(collisionStruct.Direction == ECollisionDirection.Down)
			{
				a_collider.TestAndHandleJump();
				PlatformBaseAudio.Instance.PlaySoundEffect((int)PlatformBaseSounds.Jump);
			}
		}

		/// <summary>
		/// Overload with a value; the level ignores it.
		/// </summary>
		public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct, float a_value)
		{
		}

		/// <summary>
		/// Default true; Spring overrides it with false.
		/// </summary>
		public virtual bool OnlyResolveAButtonIfHasBeenReleased()
		{
			return true;
		}
		#endregion
		
		#region members
		/// <summary>
		/// Extract the datas of the collision texture into an array of Color.
		/// </summary>
		public void ExtractTextureCollisionData()
		{
			 // Requires collisionTex to be set beforehand; the array holds one Color per texel,
			 // filled by GetData in row-major order.
			 m_collisionTextureData = new Color[m_collisionTex.Width * m_collisionTex.Height];
			 m_collisionTex.GetData(m_collisionTextureData);
		}
		#endregion

		#region Properties
		public LayerDrawableList LayerObjectsList
		{
			get { return m_layerObjectsList; }
			set { m_layerObjectsList = value; }
		}
		public Color CollisionColor
		{
			get { return m_collisionColor; }
			set { m_collisionColor = value; }
		}
		public Texture2D collisionTex
		{
			get { return m_collisionTex; }
			set { m_collisionTex = value; }
		}
		public Color[] collisionTextureData
		{
			get { return m_collisionTextureData; }
			set { m_collisionTextureData = value; }
		}
		public Vector2 Gravity
		{
			get { return CollisionStruct.DefaultGravity; }//this is fake, gravity has its purpose only for a GravityCollider
		}
		public ContentManager CurrentContentManager
		{
			get { return m_content; }
			set { m_content = value; }
		}
		/// <summary>
		/// A Level's ClusterSet is optionnal.
		/// </summary>
		public ClusterSet GlobalClusterSet
		{
			get { return m_clusterSet; }
			set { m_clusterSet = value; }
		}
		public HeroBase CurrentHero
		{
			get { return m_hero; }
		}
		#endregion

		#region override members

		/// <summary>
		/// The level's own picture is drawn first and only when it has one; m_hero must be
		/// non-null, because it is drawn on every call.
		/// </summary>
		public override void Draw(SpriteBatch spriteBatch, DisplayWindow a_displayWindow)
		{
			if(PictureTex != null)
			{
				base.Draw(spriteBatch, a_displayWindow);
			}
			bool l_heroWasDrawn = false;
			foreach(MultiMapItem<Drawable> l_mapItem in m_layerObjectsList)
			{
				// The hero is drawn just before the first layer whose key exceeds the hero's
				// layer. If no such layer exists, the hero is drawn after the last one.
				if(!l_heroWasDrawn && l_mapItem.Key > this.CurrentHero.Layer)
				{
					m_hero.Draw(spriteBatch, a_displayWindow);
					l_heroWasDrawn = true;
				}
				List<Drawable> l_drawableList = l_mapItem.ValueList;
				foreach(Drawable l_drawable in l_drawableList)
				{
					l_drawable.Draw(spriteBatch, a_displayWindow);
				}
			}
			if(!l_heroWasDrawn)
			{
				m_hero.Draw(spriteBatch, a_displayWindow);
			}
		}

		/// <summary>
		/// Updates the level itself, then each layered drawable in iteration order; the hero is not
		/// updated here, and the result is always true.
		/// </summary>
		public override bool Update(GameTime gameTime)
		{ 
			base.Update(gameTime);
			List<Drawable> l_drawableList;
			foreach(MultiMapItem<Drawable> l_mapItem in m_layerObjectsList)
			{
				l_drawableList = l_mapItem.ValueList;
				foreach(Drawable l_drawable in l_drawableList)
				{
					l_drawable.Update(gameTime);
				}
			}
			return(true);
		}
		#endregion

	}
}
