/*
 * Turns a deserialized list of network updates into entries for the feed list. Each update's type
 * code picks a concrete IUpdateEntity, which then fills itself from the raw update through
 * FillInformations. Codes that are not listed are dropped, and several codes share one entry
 * class. The resulting list keeps the input order and is bound as is by the feed control.
 */
using System.Collections.Generic;
using SocialNetworkApp.Entities.Linkedin;
using SocialNetworkApp.ViewModels.Linkedin.Updates;
using UpdateType = SocialNetworkApp.Entities.Linkedin.Update;
using UpdateList = SocialNetworkApp.Entities.Linkedin.Updates;

namespace SocialNetworkApp.ViewModels.Linkedin
{
    public static class Extractor
    {
        /// <summary>
        /// These constants are matched against Update.UpdateType by exact, case-sensitive string
        /// comparison. Several share a name with an entry class, and inside this class such a bare
        /// name means the constant, so those classes are written below as Updates.AnswerUpdate and
        /// so on.
        /// </summary>
        private const string AnswerUpdate = "ANSW";
        private const string ApplicationUpdate = "APPM";
        private const string ApplicationUpdate2 = "APPS";
        private const string CompanyUpdates = "CMPY";
        private const string ConnectionUpdates = "CONN";
        private const string ConnectionUpdates2 = "NCON";
        private const string ConnectionUpdates3 = "CCEM";
        private const string JoinedGroup = "JGRP";
        private const string PostedJob = "JOBP";
        private const string ChangedPicture = "PICU";
        private const string ExtendedProfileUpdate = "PRFX";
        private const string Recommendations = "PREC";
        private const string Recommendations2 = "SVPR";
        private const string ChangedProfile = "PROF";
        private const string QuestionUpdate = "QSTN";
        private const string SharedItem = "SHAR";
        private const string StatusUpdate = "STAT";

        /// <summary>
        /// Returns one entry per recognised update. An answer without updates yields a single
        /// EmptyEntity so the list still shows a placeholder; XmlSerializer gives it an empty
        /// Items collection rather than a null one.
        /// </summary>
        public static List<IUpdateEntity> ExtractUpdate(UpdateList updates)
        {
            var feeds = new List<IUpdateEntity>();
            if (updates.Items != null && updates.Items.Count > 0) {
                IUpdateEntity item;
                foreach (UpdateType update in updates.Items) {
                    // Reset on every pass so that an unrecognised code cannot add the entry built
                    // for the previous update a second time.
                    item = null;

                    // A null UpdateType matches no case, so that update is skipped.
                    switch (update.UpdateType) {
                        case AnswerUpdate:
                            item = new Updates.AnswerUpdate();
                            break;
                        // Both application codes build the same entry type, as do the three
                        // connection codes, the two recommendation codes and the two profile
                        // codes.
                        case ApplicationUpdate:
                            item = new Updates.ApplicationUpdate();
                            break;
                        case ApplicationUpdate2:
                            item = new Updates.ApplicationUpdate();
                            break;
                        case CompanyUpdates:
                            item = new CompanyUpdate();
                            break;
                        case ConnectionUpdates:
                            item = new ConnectionUpdate();
                            break;
                        case ConnectionUpdates2:
                            item = new ConnectionUpdate();
                            break;
                        case ConnectionUpdates3:
                            item = new ConnectionUpdate();
                            break;
                        case JoinedGroup:
                            item = new JoinGroup();
                            break;
                        case PostedJob:
                            item = new JobsUpdate();
                            break;
                        case ChangedPicture:
                            item = new PictureUpdate();
                            break;
                        case ExtendedProfileUpdate:
                            item = new ProfileUpdate();
                            break;
                        case Recommendations:
                            item = new RecommendationUpdate();
                            break;
                        case Recommendations2:
                            item = new RecommendationUpdate();
                            break;
                        case ChangedProfile:
                            item = new ProfileUpdate();
                            break;
                        case QuestionUpdate:
                            item = new Updates.QuestionUpdate();
                            break;
                        case SharedItem:
                            item = new SharedUpdate();
                            break;
                        case StatusUpdate:
                            item = new Updates.StatusUpdate();
                            break;
                    }
                    // Only recognised updates are filled and added. For example, three updates
                    // typed STAT, XYZ and CONN give a two-item list: a status entry, then a
                    // connection entry.
                    if (item != null) {
                        item.FillInformations(update);
                        feeds.Add(item);
                    }
                }
            }
            else {
                feeds.Add(new EmptyEntity());
            }
            return feeds;
        }
    }
}
