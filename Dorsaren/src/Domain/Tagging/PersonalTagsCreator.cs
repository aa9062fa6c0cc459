/*
 * Turns text typed into a tag text box that the selector couldn't match into new personal tags,
 * asking the user before adding them. The selector's UnrecognizedText is split on its divider
 * characters, and pieces that are blank or contain "/" or "\" are never added. The first two
 * public methods check for and add the pieces as one batch behind a single prompt;
 * AddAllUnrecognizedTagsToPersonalTags asks about each name in turn, lists rejected names in one
 * message, and reports which tags it added.
 */
using System;
using System.Text;
using Dorsaren.Forms;
using Dorsaren.Properties;

namespace Dorsaren.Domain.Tagging
{
    public class PersonalTagsCreator
    {
        const string forbiddenCharsInTagName = "/\\";
        private TagTextBoxSelector tagSelector;
        AddinModule _addin;
        Tags personalTags;

        public PersonalTagsCreator(TagTextBoxSelector tagTextBoxSelector, Tags personalTags)
        {
            tagSelector = tagTextBoxSelector;
            _addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            this.personalTags = personalTags;
        }

        /// <summary>
        /// Returns true only if at least one piece is non-blank and free of slashes. For example,
        /// "a/b, c" with ',' as a divider yields the pieces "a/b" and " c", which gives a count of
        /// 1.
        /// </summary>
        public bool HasUnrecognizedTags()
        {
            if (tagSelector.UnrecognizedText.Trim(tagSelector.DividerChars).Trim() != "")
            {
                StringBuilder sb = new StringBuilder();
                int count = 0;
                GetUnrecognizedTags(out sb, out count);

                if (count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        public bool AddUnrecognizedTagsToPersonalTags()
        {
            if (tagSelector.UnrecognizedText.Trim(tagSelector.DividerChars).Trim() != "")
            {
                StringBuilder sb;
                int count;
                String[] splitTagsFromUnrecognized = GetUnrecognizedTags(out sb, out count);


                string message = string.Empty;
                // The plural or singular message receives the indented list of names built by
                // GetUnrecognizedTags.
                if (count > 1)
                {
                    message = Resources.Tagger_UnrecognizedTagReminderPlural;
                    message = String.Format(message, sb.ToString());
                }
                else if (count == 1)
                {
                    message = Resources.Tagger_UnrecognizedTagReminderSingular;
                    message = String.Format(message, sb.ToString());
                }
                else if (count == 0)
                {
                    // When every piece is blank or forbidden there is nothing to add, so the
                    // caller may go on applying tags.
                    return true;
                }

                //Should add new tags as personal and apply all tags?
                DialogResultEx dr = MessageAndProgressForm.ShowIfPropertySet("ShowCreateTagPrompt", DialogResultEx.Yes, message, Resources.Tagger_UnrecognizedTagReminderCaption, MessageBoxButtonsEx.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                if (dr == DialogResultEx.Yes)
                {
                    //Add Tags
                    CreatePersonalTagsFromManuallyTypedText(splitTagsFromUnrecognized);
                    // Reloading the selector's own text makes it parse again, now against the tags
                    // just added.
                    tagSelector.LoadText(tagSelector.Text);
                }
                else
                {
                    // false tells the caller that the user declined to create the tags.
                    return false;
                }
            }
            return true;
        }

        private string[] GetUnrecognizedTags(out StringBuilder sb, out int count)
        {
            // The raw pieces are returned unfiltered; each consumer applies its own blank and
            // slash checks.
            var splitTagsFromUnrecognized = tagSelector.UnrecognizedText.Split(tagSelector.DividerChars);
            sb = new StringBuilder();
            count = 0;
            foreach (string tag in splitTagsFromUnrecognized)
            {
                //Ignore tagnames with slash "/" & backslash "\"
                if (tag.Trim().Length > 0 && tag.IndexOfAny(forbiddenCharsInTagName.ToCharArray()) == -1)
                {
                    sb.AppendLine("    " + tag.Trim());
                    count++;
                }
            }
            return splitTagsFromUnrecognized;
        }

        /// <summary>
        /// only used when user manuall typed in the text box
        /// all new tags added by this method should be personal tags
        /// </summary>        
        private void CreatePersonalTagsFromManuallyTypedText(String[] unrecognizedTags)
        {
            string splitTag;
            foreach (string tag in unrecognizedTags)
            {
                splitTag = tag.Trim();
                if (!string.IsNullOrEmpty(splitTag) && splitTag.IndexOfAny(forbiddenCharsInTagName.ToCharArray()) == -1)
                {
                    // Names that are keys in TagsNotOnAllItems are skipped, because they are
                    // already known tags present on only some items.
                    if (!(tagSelector.TagsNotOnAllItems != null && tagSelector.TagsNotOnAllItems.Count > 0 && tagSelector.TagsNotOnAllItems.ContainsKey(splitTag)))
                        personalTags.Add(new Tag(splitTag));
                }
            }

        }


        public UnrecognizedTagsResult AddAllUnrecognizedTagsToPersonalTags()
        {
            string[] unrecognizedTags = tagSelector.UnrecognizedText.Split(tagSelector.DividerChars);
            // A declined name sets result to false and it stays false, but the loop still asks
            // about the remaining names.
            if (unrecognizedTags.Length == 0)
                return new UnrecognizedTagsResult(true, new System.Collections.Generic.List<Tag>());

            System.Collections.Generic.List<Tag> addedTags = new System.Collections.Generic.List<Tag>();
            bool result = true;
            string illegalChars = String.Empty;
            foreach (string tagName in unrecognizedTags)
            {
                string trimmedTagName = tagName.Trim();
                if (!string.IsNullOrEmpty(trimmedTagName))
                {
                    Tag newTag = new Tag(trimmedTagName);
                    // A name with a forbidden character is not prompted for; it goes into one
                    // comma-separated list instead.
                    if (trimmedTagName.IndexOfAny(forbiddenCharsInTagName.ToCharArray()) != -1)
                        illegalChars += trimmedTagName + ", ";
                    else
                    {
                        if (ConfirmCreateNewTag(newTag) == DialogResultEx.Yes)
                        {
                            personalTags.Add(newTag);
                            addedTags.Add(newTag);
                        }
                        else
                        {
                            result = false;
                            tagSelector.Focus(); //Put cursor in UI so user can fix what ever the problem was           
                        }
                        if (!result)
                            tagSelector.Focus(); //Put cursor in UI so user can fix what ever the problem was  
                    }
                }
            }

            if (!string.IsNullOrEmpty(illegalChars)){
                // For example, "a/b, c\d, " becomes "a/b, c\d" before it is shown.
                illegalChars = illegalChars.TrimEnd().TrimEnd(',');
                string message = String.Format(Resources.EM_Tagger_AttemptToCreateTagWithForbiddenChars, illegalChars);
                MessageAndProgressForm.Show(message, Resources.EM_Tagger_AttemptToCreateTagWithForbiddenChars_Caption, MessageBoxButtonsEx.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            // The selector is re-parsed in every case, so any tags just added are recognised.
            tagSelector.ForceParse();

            return new UnrecognizedTagsResult(result, addedTags);
        }



        private DialogResultEx ConfirmCreateNewTag(Tag newTagName)
        {
            string message = String.Format(Resources.Tagger_UnrecognizedTagReminderSingular, newTagName.Name);

            // Unlike the batch prompt, this overload reads the prompt setting from the add-in's
            // user configuration.
            return MessageAndProgressForm.ShowIfPropertySet(_addin.MasterConfiguration.UserConfiguration, "ShowCreateTagPrompt", DialogResultEx.Yes, message, Resources.Tagger_UnrecognizedTagReminderCaption, MessageBoxButtonsEx.YesNo, System.Windows.Forms.MessageBoxIcon.Question); 
        }
    }

    /// <summary>
    /// Pairs the tags that were created with whether tagging should go ahead; the parameterless
    /// form means nothing was added and tagging goes ahead.
    /// </summary>
    public class UnrecognizedTagsResult
    {
        public readonly System.Collections.Generic.List<Tag> addedTags;
        public readonly bool applyTags;

        public UnrecognizedTagsResult(bool applyTags, System.Collections.Generic.List<Tag> addedTags)
        {
            this.applyTags = applyTags;
            this.addedTags = addedTags;
        }

        public UnrecognizedTagsResult()
        {
            addedTags = new System.Collections.Generic.List<Tag>();
            applyTags = true;
        }
    }
}
